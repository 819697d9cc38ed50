/*
 * Expanding robot hit volume whose damage depends on the saved difficulty. At start it finds the
 * health slider and reads the Difficulty preference. Each frame it grows by 0.5 until it reaches
 * scale 15 and is destroyed. Its first player contact subtracts a difficulty-based amount, shakes
 * the cameras and plays a sound.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MilkShake.Demo
{
    public class DamageToPlayerRobotTrigger : MonoBehaviour
    {
        GameObject HealthBar;
        Slider slider;
        bool Damaged = false;

        Transform fromPosition;
        float fromPositionDistance;
        public ShakePreset shakePreset;
        public AudioSource Damage;

        int Difficulty;
        void Start()
        {
            HealthBar = GameObject.FindGameObjectWithTag("PlayerHealthBar");
            slider = HealthBar.GetComponent<Slider>();
            // Read once in Start, so later changes to the preference do not affect this instance.
            Difficulty = PlayerPrefs.GetInt("Difficulty");

        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.tag == "Player" && !Damaged)
            {
                // The flag is set before the damage branch, so only the first contact counts,
                // whatever the difficulty.
                Damaged = true;
                // Levels 1 through 5 cost 2, 3, 3, 5 and 6 health.
                if (Difficulty == 1)
                {
                    slider.value = slider.value - 2f;
                }
                else if (Difficulty == 2)
                {
                    slider.value = slider.value - 3f;
                }
                else if (Difficulty == 3)
                {
                    slider.value = slider.value - 3f;
                }
                else if (Difficulty == 4)
                {
                    slider.value = slider.value - 5f;
                }
                else if (Difficulty == 5)
                {
                    slider.value = slider.value - 6f;
                }
                else
                {
                    // Any other value lands here and costs 8, including 0 from a missing key or
                    // anything above 5.
                    slider.value = slider.value - 8f;
                }
                UIShakeOnce();
                Damage.Play();
            }

        }

        private void Update()
        {
            // Starting from scale 1, it takes 28 frames to reach exactly 15 and be destroyed.
            transform.localScale += new Vector3(0.5f, 0.5f, 0.5f);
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
