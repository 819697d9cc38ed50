/*
 * Sentry shot that hurts the player once and removes itself one second after spawning. The first
 * player trigger contact subtracts 15 health, shakes the cameras and plays a sound. Any physical
 * collision starts another one-second removal timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace MilkShake.Demo
{
    public class DamageToPlayerSentry : MonoBehaviour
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
            // Lifetime timer: the shot is gone one second after Start whether or not it hits.
            StartCoroutine(DestroyDelay());
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.tag == "Player" && !Damaged)
            {
                // The hit does not destroy the object; only the one-second timers remove it.
                slider.value = slider.value - 15f;
                Damaged = true;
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

        private void OnCollisionEnter(Collision collision)
        {
          
            // A collision comes after Start, so the timer started in Start finishes first and
            // removes the object.
            StartCoroutine(DestroyDelay());
        }

        IEnumerator DestroyDelay ()
        {
            yield return new WaitForSeconds(1f);
            Destroy(this.gameObject);
        }
    }
}
