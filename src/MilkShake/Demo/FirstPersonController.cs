/*
 * Drives a first-person player each frame through a CharacterController: a sphere ground check,
 * axis movement, jumping and gravity, plus footstep sounds and a camera shake tied to walking.
 * Start reads saved choices from PlayerPrefs to set the health slider's maximum and the screen
 * resolution, and picks one of four looping soundtracks. Movement, jumping and the soundtrack
 * start only while UIManager.StartPlayer is true, but gravity applies either way. When the slider
 * reaches zero, the game pauses and the lose menu held by the tagged PowerUpManager is shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace MilkShake.Demo
{
    public class FirstPersonController : MonoBehaviour
    {
        /// <summary>
        /// Update reassigns this to 9.5 or 14 after the move each frame, so this initial value
        /// drives only the first frame's movement.
        /// </summary>
        public float speed = 12f;
        /// <summary>
        /// Must be negative, because the jump formula takes the square root of jumpHeight * -2 *
        /// gravity.
        /// </summary>
        public float gravity = -15f;
        public float jumpHeight = 3f;
        public float groundDistance = 0.4f;
        /// <summary>
        /// Gate for footstep playback: it is cleared when a step sound starts, and FootStepsWait
        /// sets it again 0.3 seconds later. It is separate from the FootSteps audio source.
        /// </summary>
        private bool Footsteps = true;
        /// <summary>
        /// True when a new shake may start. It is cleared on start and set again only after the
        /// running shake is stopped.
        /// </summary>
        private bool Shake = true;

        public CharacterController controller;
        public Transform groundCheck;
        public LayerMask groundMask;

        Vector3 velocity;
        bool isGrounded;

        public CapsuleCollider PlayerCollider;

        //Sounds
        public AudioSource FootSteps;
        public AudioSource Jump;

        private ShakeInstance shakeInstance;
        public ShakePreset shakePreset;
        public bool Walking;

        //Health
        public UIManager UIManager;
        public Slider slider;
        PowerUpManager Manager; //Manager referinta la obiectul din scena ce se ocupa de meniul de pauza.
        public int HealthValue;

        //Sunetul plausibil
        public AudioSource SoundTrack1;
        public AudioSource SoundTrack2;
        public AudioSource SoundTrack3;
        public AudioSource SoundTrack4;
        AudioSource ChosenSoundTrack;
        bool SoundTrackPlaying;

        private void Start()
        {
            SoundTrack1.loop = true;
            SoundTrack2.loop = true;
            SoundTrack3.loop = true;
            SoundTrack4.loop = true;
            //Preluarea val maxima a barei de viata
            Manager = GameObject.FindGameObjectWithTag("PowerUpsManager").GetComponent<PowerUpManager>();
            // A missing key reads as 0, which selects the 100-point bar below. Values outside 0 to
            // 6 leave the slider's maximum and value as set in the scene.
            HealthValue = PlayerPrefs.GetInt("HealthValue");
            // The integer overload excludes the upper bound, so whichTrack is 0 to 3 and each of
            // the four tracks is equally likely.
            int whichTrack = Random.Range(0, 4);
            if (whichTrack == 0)
            {
                ChosenSoundTrack = SoundTrack1;
            }
            if (whichTrack == 1)
            {
                ChosenSoundTrack = SoundTrack2;
            }
            if (whichTrack == 2)
            {
                ChosenSoundTrack = SoundTrack3;
            }
            if (whichTrack == 3)
            {
                ChosenSoundTrack = SoundTrack4;
            }
            //Modificarea bazata pe alegerea playerului
            if (HealthValue == 0)
            {
                // Each branch sets the maximum and fills the bar to it, so the player starts at
                // full health; for example, HealthValue 3 gives 250 of 250.
                slider.maxValue = 100f;
                slider.value = 100f;
            }
            else if (HealthValue == 1)
            {
                slider.maxValue = 180f;
                slider.value = 180f;
            }
            else if (HealthValue == 2)
            {
                slider.maxValue = 200f;
                slider.value = 200f;
            }
            else if (HealthValue == 3)
            {
                slider.maxValue = 250f;
                slider.value = 250f;
            }
            else if (HealthValue == 4)
            {
                slider.maxValue = 300f;
                slider.value = 300f;
            }
            else if (HealthValue == 5)
            {
                slider.maxValue = 450f;
                slider.value = 450f;
            }
            else if (HealthValue == 6)
            {
                slider.maxValue = 500f;
                slider.value = 500f;
            }

            //Modificarea rezolutiei jocului, preluata din script-ul: UIManager(ce contine meniul actiunile pauzei, restart, main menu)
            int Resolution = PlayerPrefs.GetInt("Resolution");
            // Indices 1 to 19 each select a fixed fullscreen size. Index 0, which a missing key
            // also returns, and any other value keep the current resolution.
            if (Resolution == 1 ) { Screen.SetResolution(640, 480, true); }
            if (Resolution == 2 ) { Screen.SetResolution(720, 480, true); }
            if (Resolution == 3 ) { Screen.SetResolution(720, 576, true); }
            if (Resolution == 4 ) { Screen.SetResolution(800, 600, true); }
            if (Resolution == 5 ) { Screen.SetResolution(1024, 768, true); }
            if (Resolution == 6 ) { Screen.SetResolution(1152, 864, true); }
            if (Resolution == 7 ) { Screen.SetResolution(1280, 720, true); }
            if (Resolution == 8 ) { Screen.SetResolution(1280, 768, true); }
            if (Resolution == 9 ) { Screen.SetResolution(1280, 800, true); }
            if (Resolution == 10) { Screen.SetResolution(1280, 960, true); }
            if (Resolution == 11) { Screen.SetResolution(1280, 1024, true); }
            if (Resolution == 12) { Screen.SetResolution(1360, 768, true); }
            if (Resolution == 13) { Screen.SetResolution(1366, 768, true); }
            if (Resolution == 14) { Screen.SetResolution(1440, 900, true); }
            if (Resolution == 15) { Screen.SetResolution(1600, 900, true); }
            if (Resolution == 16) { Screen.SetResolution(1600, 1024, true); }
            if (Resolution == 17) { Screen.SetResolution(1600, 1200, true); }
            if (Resolution == 18) { Screen.SetResolution(1680, 1050, true); }
            if (Resolution == 19) { Screen.SetResolution(1920, 1080, true); }

        }
        // Update is called once per frame.
        private void Update()
        {
            isGrounded = Physics.CheckSphere(groundCheck.position, groundDistance, groundMask);

            if (isGrounded && velocity.y < 0f)
            {
                // A small negative speed instead of zero keeps the controller pressed onto the
                // ground, and it stops velocity.y from growing while the player stands.
                velocity.y = -2f;
            }

            float x = Input.GetAxis("Horizontal");
            float z = Input.GetAxis("Vertical");

            // Built every frame but applied only while UIManager.StartPlayer is true.
            Vector3 move = transform.right * x + transform.forward * z;
            if (UIManager.StartPlayer == true)
            {
                controller.Move(move * speed * Time.deltaTime);
                // SoundTrackPlaying is never cleared in this class, so the delayed soundtrack
                // start is scheduled only once per component lifetime.
                if (!SoundTrackPlaying)
                {
                    SoundTrackPlaying = true;
                    StartCoroutine(SoundTrackDelay());
                }
                if (Input.GetButton("Jump") && isGrounded)
                {
                    // Launch speed that rises to jumpHeight under gravity: with the defaults,
                    // sqrt(3 * -2 * -15) = sqrt(90), about 9.49 units per second.
                    velocity.y = Mathf.Sqrt(jumpHeight * -2f * gravity);
                    Jump.Play();
                }
            }
            else
            {
                ChosenSoundTrack.Stop();
            }
            //Gravity
            velocity.y += gravity * Time.deltaTime;
            // Second Move of the frame, vertical only. It runs even while StartPlayer is false, so
            // the player still falls.
            controller.Move(velocity * Time.deltaTime);

            //Footsteps
            if (Input.GetKey("a") || Input.GetKey("s") || Input.GetKey("d") || Input.GetKey("w"))
            {
                // A step sound starts only on the ground and only while the gate is open, so steps
                // restart at most every 0.3 seconds.
                if (isGrounded == true)
                {
                    if (Footsteps == true)
                    {
                        Footsteps = false;
                        FootSteps.Play();
                        StartCoroutine(FootStepsWait());
                    }
                }
            }

            //Daca player-ul da keyDown pe W'A'S'D, atunci ii schibam valoare bool-ului pentru a se tine cont ca player-ul "isMoving"
            if (Input.GetKey("a") || Input.GetKey("s") || Input.GetKey("d") || Input.GetKey("w"))
            {
                Walking = true;
            }
            else
            {
                Walking = false;
            }
            // Holding the left mouse button overrides WASD for Walking, so the walk shake ends and
            // footstep audio is stopped later in this frame.
            if (Input.GetKey(KeyCode.Mouse0))
            {
                Walking = false;
            }

            //Daca player-ul tine apasat click stanga, viteza se micsoreaza
            if (Input.GetKey(KeyCode.Mouse0))
            {
                // The slower speed takes effect on the next frame's move, because movement already
                // ran above.
                speed = 9.5f;
            }
            else
            {
                speed = 14f;
            }

            //Miscari de secunda: Camera.
            if (Walking == true && Shake == true)
            {
                // One shake per stretch of walking: Shake stays false until the instance is
                // stopped when walking ends.
                Shake = false;
                // Play on all camera.
                if (shakeInstance == null)
                {
                    shakeInstance = Shaker.ShakeAll(shakePreset);
                }
            }
            else if(Walking == false)
            {
                if(shakeInstance != null)
                {
                    // Stop the instance.
                    shakeInstance.Stop(shakePreset.FadeOut);
                    shakeInstance = null; // IMPORTANT: Clean up null reference.
                    Shake = true;
                }
            }


            // Stops footstep audio at once when the keys are released or the mouse is held, and
            // below when airborne, cutting the clip short.
            if (Walking == false)
            {
                FootSteps.Stop();
            }
            if (isGrounded == false)
            {
                FootSteps.Stop();
            }
            //Activarea meniului de final prin param. Slider
            if (slider.value <= 0)
            {
                // Runs every frame while the slider stays at or below zero. A timeScale of 0 makes
                // deltaTime 0, which freezes movement and scaled-time waits, while Update keeps
                // running.
                Time.timeScale = 0;
                Cursor.lockState = CursorLockMode.None;
                Cursor.visible = true;
                Manager.MenuButton.SetActive(true);
                Manager.RetryButton.SetActive(true);
                Manager.Panel.SetActive(true);
                Manager.LoseText.SetActive(true);
                Image Panel = Manager.Panel.GetComponent<Image>();
                // Adds full red to the red channel and nothing to alpha. Because this repeats each
                // frame, the red value keeps growing past 1.
                Panel.color += new Color(1,0,0); //Colorarea panoului in rosu
                ChosenSoundTrack.Stop();
            }
        }
        IEnumerator FootStepsWait()
        {
            // Scaled-time wait, so the footstep gate stays closed while the game is paused.
            yield return new WaitForSeconds(0.3f);
            Footsteps = true;
        }
        IEnumerator SoundTrackDelay()
        {
            // Ten-second scaled-time delay between the first controllable frame and the chosen
            // track starting.
            yield return new WaitForSeconds(10f);
            ChosenSoundTrack.Play();
        }
    }
}
