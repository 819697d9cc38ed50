/*
 * Damage trigger for a boss soldier attack. At start it finds the player's health slider. Each
 * frame it grows its own scale up to a limit set by its tag, then destroys itself. When it touches
 * the player it lowers the slider, shakes the cameras and plays a sound.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MilkShake.Demo
{
    public class DamageToPlayerBossSoldier : MonoBehaviour
    {

        GameObject HealthBar;
        Slider slider;

        Transform fromPosition;
        float fromPositionDistance;
        public ShakePreset shakePreset;

        public AudioSource Damage;

        void Start()
        {
            // Needs an object tagged PlayerHealthBar; if none is found the call returns null and
            // the next line throws.
            HealthBar = GameObject.FindGameObjectWithTag("PlayerHealthBar");
            slider = HealthBar.GetComponent<Slider>();
        }

        void Update()
        {
            // Untagged objects grow to 10 and SingleMissle ones to 25, one unit per frame. For
            // example, an untagged object at scale 1 reaches 10 and is destroyed on the ninth
            // frame.
            if (this.gameObject.tag == "Untagged")
            {
                if (transform.localScale.x < 10f)
                {
                    transform.localScale += new Vector3(1, 1, 1);
                }
                if (transform.localScale.x >= 10f)
                {
                    Destroy(this.gameObject);
                }
            }
            else if (this.gameObject.tag == "SingleMissle")
            {
                if (transform.localScale.x < 25f)
                {
                    transform.localScale += new Vector3(1, 1, 1);
                }
                if (transform.localScale.x >= 25f)
                {
                    Destroy(this.gameObject);
                }
            }
        }


        private void OnTriggerEnter(Collider other)
        {
            if (other.tag == "Player")
            {
                // There is no once-only flag, so each separate entry by the player costs 15 health
                // again.
                slider.value = slider.value - 15f;
                UIShakeOnce();
                Damage.Play();
            }

        }

        public void UIShakeOnce()
        {
            // With a source transform the shake uses its position and fromPositionDistance.
            // Otherwise every shaker is shaken separately with the preset.
            if (fromPosition != null)
                Shaker.ShakeAllFromPoint(fromPosition.position, fromPositionDistance, shakePreset);
            else
                Shaker.ShakeAllSeparate(shakePreset);
        }

    }
}
