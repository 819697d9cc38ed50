/*
 * Eye projectile that flies straight forward one unit per frame for a fixed number of frames, then
 * destroys itself. Its first contact with the player costs 8 health, shakes the cameras and plays
 * a sound.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MilkShake.Demo
{
    public class DamageToPlayerEye : MonoBehaviour

    {
        GameObject HealthBar;
        Slider slider;
        int counter;
        bool Damaged=false;

        Transform fromPosition;
        float fromPositionDistance;
        public ShakePreset shakePreset;
        public AudioSource Damage;

        void Start()
        {
            HealthBar = GameObject.FindGameObjectWithTag("PlayerHealthBar");
            slider = HealthBar.GetComponent<Slider>();

        }

        private void Update()
        {
            // counter starts at 0, so the projectile moves on 46 frames (0 to 45) and travels 46
            // units. It is destroyed on the next frame, when counter is 46. Speed is per frame,
            // not per second.
            if (counter <= 45)
            {
                transform.position += transform.forward * 1f;
                counter += 1;
            }
            else if(counter >= 45)
            {
                Destroy(this.gameObject);
            }
        }


        private void OnTriggerEnter(Collider other)
        {
            if (other.tag == "Player" && !Damaged)
            {
                // The flag is set before damage, so later overlaps by the same projectile are
                // ignored.
                Damaged = true;
                slider.value = slider.value - 8f;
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
