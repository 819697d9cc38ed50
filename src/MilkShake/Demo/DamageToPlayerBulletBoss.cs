/*
 * Boss bullet that hurts the player once. A coroutine started at spawn removes it after 1.5
 * seconds. The first player contact cuts health by 15, stops the laser particles, shakes, plays a
 * sound and destroys the bullet at once.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace MilkShake.Demo
{
    public class DamageToPlayerBulletBoss : MonoBehaviour
    {

        GameObject HealthBar;
        Slider slider;
        public ParticleSystem Laser;
        bool Damaged=false;
        Transform fromPosition;
        float fromPositionDistance;
        public ShakePreset shakePreset;

        public AudioSource Damage;

        void Start()
        {
            HealthBar = GameObject.FindGameObjectWithTag("PlayerHealthBar");
            slider = HealthBar.GetComponent<Slider>();
            // Lifetime timer: the bullet disappears after 1.5 seconds even if it never hits
            // anything.
            StartCoroutine(DestroyBullet());

        }



        private void OnTriggerEnter(Collider other)
        {
            // Damaged blocks repeat hits from further trigger events in the same frame or later.
            if (other.tag == "Player" && !Damaged)
            {
                slider.value = slider.value - 15f;
                Damaged = true;
                Laser.Stop();
                UIShakeOnce();
                Damage.Play();
                // Destroying the object also ends the pending DestroyBullet coroutine, since
                // coroutines stop with their GameObject.
                Destroy(this.gameObject);
            }

        }

        IEnumerator DestroyBullet()
        {
            yield return new WaitForSeconds(1.5f);
            Destroy(this.gameObject);
        }

        public void UIShakeOnce()
        {
            if (fromPosition != null)
                Shaker.ShakeAllFromPoint(fromPosition.position, fromPositionDistance, shakePreset);
            else
                Shaker.ShakeAllSeparate(shakePreset);
        }

    }
}
