/*
 * Brawler hit volume whose damage depends on the saved difficulty. At start it reads the player's
 * health slider and the Difficulty preference. It grows every frame and destroys itself. On
 * contact with the player it subtracts a difficulty-based amount, shakes the cameras and plays a
 * sound.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MilkShake.Demo
{
    public class DamageToPlayerBrawler : MonoBehaviour
    {

        GameObject HealthBar;
        Slider slider;

        Transform fromPosition;
        float fromPositionDistance;
        public ShakePreset shakePreset;

        public AudioSource Damage;

        public int Difficulty;
        void Start()
        {
            HealthBar = GameObject.FindGameObjectWithTag("PlayerHealthBar");
            slider = HealthBar.GetComponent<Slider>();
            // PlayerPrefs returns 0 when the key is missing, and 0 matches no branch in
            // OnTriggerEnter, so no health is taken.
            Difficulty = PlayerPrefs.GetInt("Difficulty");
        }

        void Update()
        {
            // Grows one unit per frame, but destruction happens once x reaches 14. Starting from
            // scale 1, the object is gone on the thirteenth frame.
            if (transform.localScale.x < 25f)
            {
                transform.localScale += new Vector3(1, 1, 1);
            }
            if (transform.localScale.x >= 14f)
            {
                Destroy(this.gameObject);
            }
        }


        private void OnTriggerEnter(Collider other)
        {
            if (other.tag == "Player")
            {
                // Difficulty 1 costs 20, 2 costs 30, and 3 or higher costs 35.
                if(Difficulty==1)
                {
                    slider.value = slider.value - 20f;
                }
                else if (Difficulty == 2)
                {
                    slider.value = slider.value - 30f;
                }
                else if (Difficulty >= 3)
                {
                    slider.value = slider.value - 35f;
                }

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
