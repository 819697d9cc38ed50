/*
 * Missile hit volume that costs the player 30 health on each trigger contact, then shakes the
 * cameras and plays a damage sound. It has no movement or lifetime logic of its own.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MilkShake.Demo
{
    public class DamageToPlayerMissle : MonoBehaviour
    {

        GameObject HealthBar;
        Slider slider;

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
            if (other.tag == "Player")
            {
                // There is no once-only flag here, so leaving and re-entering the trigger hits
                // again.
                slider.value = slider.value - 30f;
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
