/*
 * Expanding melee hit volume for the hazmat enemy. It grows by 0.6 on each axis every frame and
 * destroys itself at scale 15. The first time it reaches the player it removes 12 health, shakes
 * the cameras and plays a sound.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MilkShake.Demo
{
    public class DamageToPlayerHazmatMeleeTrigger : MonoBehaviour

    {
        GameObject HealthBar;
        Slider slider;
        bool Damaged = false;

        Transform fromPosition;
        float fromPositionDistance;
        public ShakePreset shakePreset;

        public AudioSource Damage;

        void Start()
        {
            HealthBar = GameObject.FindGameObjectWithTag("PlayerHealthBar");
            slider = HealthBar.GetComponent<Slider>();

        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.tag == "Player" && !Damaged)
            {
                // Only the first player contact counts; the flag stays set for the life of the
                // object.
                Damaged = true;
                slider.value = slider.value - 12f;
                UIShakeOnce();
                Damage.Play();
        }

        }

        private void Update()
        {
            // For example, starting from scale 1 it is at 14.8 after 23 frames and 15.4 after 24,
            // when it is destroyed.
            transform.localScale += new Vector3(0.6f, 0.6f, 0.6f);
            if (this.gameObject.transform.localScale.x >= 15f)
            {
                Destroy(this.gameObject);
            }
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
