/*
 * Enemy laser hit volume that hurts the player only once. The first trigger contact with the
 * player subtracts 15 from the health slider, stops the laser particles, shakes the cameras and
 * plays a sound. The object itself is left in place.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MilkShake.Demo
{
    public class DamageToPlayerEnemy : MonoBehaviour

    {
        GameObject HealthBar;
        Slider slider;
        public ParticleSystem Laser;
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
            // Damaged is never cleared, so one instance takes health at most once.
            if (other.tag == "Player" && !Damaged)
            {
                slider.value = slider.value - 15f;
                Damaged = true;
                // Halts new laser particles after the hit while the object stays alive.
                Laser.Stop();
                UIShakeOnce();
                Damage.Play();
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
