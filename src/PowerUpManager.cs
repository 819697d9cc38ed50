/*
 * Holds the run's weapon upgrade levels and its currency, both loaded from PlayerPrefs in Start,
 * and runs the pause menu and the audio and sensitivity settings. Each frame, Update redraws the
 * currency text and opens the pause menu on Escape once UImanager.StartPlayer is true. It also
 * decides whether the crosshair canvas shows, and maps the 0 to 10 music, master and sensitivity
 * levels onto soundtrack volumes, AudioListener.volume and MouseLook.mouseSensitivity. The button
 * handlers close the menu, save Currency to "ExtraCash" before loading a scene, quit, or step a
 * setting by one and persist it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PowerUpManager : MonoBehaviour
{

    public bool PowerUpChoose;
    bool Choose = true;
    bool Picked;

    bool MultiShotPicked;
    bool FireRatePicked;

    [SerializeField]
    public bool SetAmmo;

    /// <summary>
    /// The upgrade fields are loaded once in Start from PlayerPrefs. This class never changes or
    /// saves them.
    /// </summary>
    public int ChainMultiShotSpawner;

    public int ChainFireRateIncrease;
    public int ChainDamageIncrease;

    public int RocketMultiShotSpawner;
    public int RocketFireRateIncrease;
    public int RocketDamageIncrease;

    public int FlameFireRateIncrease;
    public int FlameDamageIncrease;

    public int ElectricFireRate;
    public int ElectricDamage;

    public int DoubleBarrelDamage;
    public int DoubleBarrelFireRate;
    public int DoubleBarrelMultiShot;

    public int MiniGunDamage;
    public int MiniGunFireRate;
    public int MiniGunMultiShot;

    public Text CurrencyText;
    /// <summary>
    /// Starts from the saved "ExtraCash" pool and is raised by Money pickups. Menu and Retry write
    /// it back.
    /// </summary>
    public int Currency;

    /// <summary>
    /// Its StartPlayer flag gates both the pause key and the crosshair.
    /// </summary>
    public UIManager UImanager;

    /// <summary>
    /// True from the Escape press until Close. It keeps the crosshair hidden while the pause menu
    /// is open.
    /// </summary>
    bool InMenu;
    public GameObject Panel;
    public GameObject CloseButton;
    public GameObject MenuButton;
    public GameObject ExitButton;
    public GameObject RetryButton;
    public GameObject LoseText;

    public GameObject Options;
    public GameObject Options2;
    public GameObject Options3;


    public AudioSource Soundtrack1;
    public AudioSource Soundtrack2;
    public AudioSource Soundtrack3;
    public AudioSource Soundtrack4;

    AudioSource SoundTrack;

    /// <summary>
    /// Music level, kept within 0 to 10 by the step buttons. Update turns level n into volume n/10
    /// on all four soundtracks.
    /// </summary>
    private int MusicAmp = 4;

    /// <summary>
    /// Master level, kept within 0 to 10 by the step buttons. Update turns it into
    /// AudioListener.volume as n/10.
    /// </summary>
    private int MasterAmp = 4;

    /// <summary>
    /// Sensitivity level, kept within 0 to 10 by the step buttons. Update turns level n into 60 +
    /// 20n, e.g. 4 gives 140.
    /// </summary>
    private int SensitivityAmp = 4;

    public Slider slider;

    public Slider slider2;

    public Slider slider3;

    public MouseLook SensitivityValue;

    public Canvas CrossHairCanvas;


    // Start is called before the first frame update
    void Start()
    {

        // Hidden until Update sees UImanager.StartPlayer turn true.
        CrossHairCanvas.enabled = false;

        // Missing keys read as 0, so with no saved data every upgrade starts at 0.
        ChainMultiShotSpawner = PlayerPrefs.GetInt("ChainMultiShot");
        ChainFireRateIncrease = PlayerPrefs.GetInt("ChainFireRate");
        ChainDamageIncrease = PlayerPrefs.GetInt("ChainDamage");

        RocketMultiShotSpawner = PlayerPrefs.GetInt("RocketMultiShot");
        RocketFireRateIncrease = PlayerPrefs.GetInt("RocketFireRate");
        RocketDamageIncrease = PlayerPrefs.GetInt("RocketDamage");

        FlameDamageIncrease = PlayerPrefs.GetInt("FlameDamage");
        FlameFireRateIncrease = PlayerPrefs.GetInt("FlameFireRate");

        ElectricDamage = PlayerPrefs.GetInt("TeslaDamage");
        ElectricFireRate = PlayerPrefs.GetInt("TeslaFireRate");

        DoubleBarrelDamage = PlayerPrefs.GetInt("DoubleDamage");
        DoubleBarrelFireRate = PlayerPrefs.GetInt("DoubleFireRate");
        DoubleBarrelMultiShot = PlayerPrefs.GetInt("DoubleMultiShot");

        MiniGunDamage = PlayerPrefs.GetInt("MiniDamage");
        MiniGunFireRate = PlayerPrefs.GetInt("MiniFireRate");
        MiniGunMultiShot = PlayerPrefs.GetInt("MiniMultiShot");

        // Continues from the pool that Menu or Retry last saved, so earnings carry across scenes.
        Currency = PlayerPrefs.GetInt("ExtraCash");

        Panel.SetActive(false);
        CloseButton.SetActive(false);
        MenuButton.SetActive(false);
        ExitButton.SetActive(false);
        RetryButton.SetActive(false);
        LoseText.SetActive(false);

        Options.SetActive(false);
        Options2.SetActive(false);
        Options3.SetActive(false);

        // The "MusicSet" flag separates an untouched setting from a changed one. A saved level of
        // 0 is valid, and GetInt cannot tell it apart from a missing key, so an untouched setting
        // falls back to 4.
        if (PlayerPrefs.GetInt("MusicSet") == 0)
        {
            MusicAmp = 4;
        }
        else
        {
            MusicAmp = PlayerPrefs.GetInt("MusicVolume");
        }


        if (PlayerPrefs.GetInt("MasterSet") == 0)
        {
            MasterAmp = 4;
        }
        else
        {
            MasterAmp = PlayerPrefs.GetInt("MasterVolume");
        }

        

        if (PlayerPrefs.GetInt("SensitivitySet") == 0)
        {
            SensitivityAmp = 4;
        }
        else
        {
            SensitivityAmp = PlayerPrefs.GetInt("SensitivityVolume");
        }

        // Time.timeScale carries across scene loads, so this makes sure the level starts unpaused.
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {
        // Redrawn every frame, so pickups show up at once.
        CurrencyText.text = "$$ : " + Currency;

        // GetKey is true on every frame the key is held, so this block repeats while Escape is
        // down. It only opens the menu; closing goes through Close.
        if (Input.GetKey(KeyCode.Escape) && UImanager.StartPlayer == true)
        {
            Panel.SetActive(true);
            CloseButton.SetActive(true);
            MenuButton.SetActive(true);
            ExitButton.SetActive(true);

            Options.SetActive(true);
            Options2.SetActive(true);
            Options3.SetActive(true);

            // A time scale of 0 freezes scaled time and physics. The checks below also read it to
            // hide the crosshair.
            Time.timeScale = 0;
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
            InMenu = true;
        }

        if (UImanager.StartPlayer == true)
        {
            CrossHairCanvas.enabled = true;
        }

        // This only hides the cursor; Close and Retry also lock it.
        if (Time.timeScale == 1)
        {
            Cursor.visible = false;
        }


        if (Time.timeScale == 0)
        {
            CrossHairCanvas.enabled = false;
        }

        // This check runs after the earlier crosshair checks, so its result is the one that holds
        // for the frame. An open menu wins over StartPlayer.
        if (InMenu == true)
        {
            CrossHairCanvas.enabled = false;
        }
        else if (UImanager.StartPlayer == true && Time.timeScale == 1)
        {
            CrossHairCanvas.enabled = true;
        }

        // Level n sets all four soundtracks to n/10, e.g. 7 gives 0.7. Any level outside 0 to 10
        // leaves the volumes unchanged. The values are re-applied every frame, so a step button
        // takes effect on the next Update.
        if (MusicAmp == 0)
        {
            Soundtrack1.volume = 0;
            Soundtrack2.volume = 0;
            Soundtrack3.volume = 0;
            Soundtrack4.volume = 0;
        }
        else if (MusicAmp == 1)
        {
            Soundtrack1.volume = 0.1f;
            Soundtrack2.volume = 0.1f;
            Soundtrack3.volume = 0.1f;
            Soundtrack4.volume = 0.1f;
        }
        else if (MusicAmp == 2)
        {
            Soundtrack1.volume = 0.2f;
            Soundtrack2.volume = 0.2f;
            Soundtrack3.volume = 0.2f;
            Soundtrack4.volume = 0.2f;
        }
        else if (MusicAmp == 3)
        {
            Soundtrack1.volume = 0.3f;
            Soundtrack2.volume = 0.3f;
            Soundtrack3.volume = 0.3f;
            Soundtrack4.volume = 0.3f;
        }
        else if (MusicAmp == 4)
        {
            Soundtrack1.volume = 0.4f;
            Soundtrack2.volume = 0.4f;
            Soundtrack3.volume = 0.4f;
            Soundtrack4.volume = 0.4f;
        }
        else if (MusicAmp == 5)
        {
            Soundtrack1.volume = 0.5f;
            Soundtrack2.volume = 0.5f;
            Soundtrack3.volume = 0.5f;
            Soundtrack4.volume = 0.5f;
        }
        else if (MusicAmp == 6)
        {
            Soundtrack1.volume = 0.6f;
            Soundtrack2.volume = 0.6f;
            Soundtrack3.volume = 0.6f;
            Soundtrack4.volume = 0.6f;
        }
        else if (MusicAmp == 7)
        {
            Soundtrack1.volume = 0.7f;
            Soundtrack2.volume = 0.7f;
            Soundtrack3.volume = 0.7f;
            Soundtrack4.volume = 0.7f;
        }
        else if (MusicAmp == 8)
        {
            Soundtrack1.volume = 0.8f;
            Soundtrack2.volume = 0.8f;
            Soundtrack3.volume = 0.8f;
            Soundtrack4.volume = 0.8f;
        }
        else if (MusicAmp == 9)
        {
            Soundtrack1.volume = 0.9f;
            Soundtrack2.volume = 0.9f;
            Soundtrack3.volume = 0.9f;
            Soundtrack4.volume = 0.9f;
        }
        else if (MusicAmp == 10)
        {
            Soundtrack1.volume = 1;
            Soundtrack2.volume = 1;
            Soundtrack3.volume = 1;
            Soundtrack4.volume = 1;
        }

        // Same mapping as the music: level n gives AudioListener.volume n/10, and a value out of
        // range changes nothing.
        if (MasterAmp == 0)
        {
            AudioListener.volume = 0;
        }
        else if (MasterAmp == 1)
        {
            AudioListener.volume = 0.1f;
        }
        else if (MasterAmp == 2)
        {
            AudioListener.volume = 0.2f;
        }
        else if (MasterAmp == 3)
        {
            AudioListener.volume = 0.3f;
        }
        else if (MasterAmp == 4)
        {
            AudioListener.volume = 0.4f;
        }
        else if (MasterAmp == 5)
        {
            AudioListener.volume = 0.5f;
        }
        else if (MasterAmp == 6)
        {
            AudioListener.volume = 0.6f;
        }
        else if (MasterAmp == 7)
        {
            AudioListener.volume = 0.7f;
        }
        else if (MasterAmp == 8)
        {
            AudioListener.volume = 0.8f;
        }
        else if (MasterAmp == 9)
        {
            AudioListener.volume = 0.9f;
        }
        else if (MasterAmp == 10)
        {
            AudioListener.volume = 1;
        }

        // Separate ifs rather than else-if, but at most one matches. Level n gives 60 + 20n, e.g.
        // 0 gives 60 and 10 gives 260.
        if (SensitivityAmp == 0)
        {
            SensitivityValue.mouseSensitivity = 60;
        }
        if (SensitivityAmp == 1)
        {
            SensitivityValue.mouseSensitivity = 80;
        }
        if (SensitivityAmp == 2)
        {
            SensitivityValue.mouseSensitivity = 100;
        }
        if (SensitivityAmp == 3)
        {
            SensitivityValue.mouseSensitivity = 120;
        }
        if (SensitivityAmp == 4)
        {
            SensitivityValue.mouseSensitivity = 140;
        }
        if (SensitivityAmp == 5)
        {
            SensitivityValue.mouseSensitivity = 160;
        }
        if (SensitivityAmp == 6)
        {
            SensitivityValue.mouseSensitivity = 180;
        }
        if (SensitivityAmp == 7)
        {
            SensitivityValue.mouseSensitivity = 200;
        }
        if (SensitivityAmp == 8)
        {
            SensitivityValue.mouseSensitivity = 220;
        }
        if (SensitivityAmp == 9)
        {
            SensitivityValue.mouseSensitivity = 240;
        }
        if (SensitivityAmp == 10)
        {
            SensitivityValue.mouseSensitivity = 260;
        }

        // The sliders are set from the levels every frame, so any value dragged onto them is
        // replaced on the next Update.
        slider.value = MusicAmp;
        slider2.value = MasterAmp;
        slider3.value = SensitivityAmp;

        // Holding U hides this object's Canvas and the crosshair. The crosshair checks above turn
        // the crosshair back on in the first frame U is not held, but this class leaves its own
        // Canvas disabled.
        if(Input.GetKey("u"))
        {
            gameObject.GetComponent<Canvas>().enabled = false;
            CrossHairCanvas.enabled = false;
        }
    }

    /// <summary>
    /// Undoes the Escape block: hides the menu objects, resumes time and locks the cursor again.
    /// RetryButton and LoseText are left as they are.
    /// </summary>
    public void Close()
    {
        Panel.SetActive(false);
        CloseButton.SetActive(false);
        MenuButton.SetActive(false);
        ExitButton.SetActive(false);
        Options.SetActive(false);
        Options2.SetActive(false);
        Options3.SetActive(false);
        InMenu = false;
        Time.timeScale = 1;
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
    }

    public void Menu()
    {

        // Currency already holds the saved pool loaded in Start plus this run's earnings, so it
        // is stored as it is before loading the hub scene.
        PlayerPrefs.SetInt("ExtraCash", Currency);
        // The menu runs at timeScale 0, and that value would carry into the loaded scene.
        Time.timeScale = 1;
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
        SceneManager.LoadScene("Mid-Level");
    }

    public void Retry()
    {
        Time.timeScale = 1;
        Cursor.visible = false;
        // Saves the same pool as Menu, so earnings carry into the restarted level, where Start
        // reads them back.
        PlayerPrefs.SetInt("ExtraCash", Currency);
        Cursor.lockState = CursorLockMode.Locked;
        SceneManager.LoadScene("Level");
        Time.timeScale = 1;
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
    }

    public void ExitGame()
    {
        // Has no effect when running inside the Unity editor.
        Application.Quit();
    }

    IEnumerator InMenuDelayFalse()
    {
        yield return new WaitForSeconds(0.5f);
        InMenu = false;
    }



    /// <summary>
    /// Each step button moves its level by one within 0 to 10, saves it, and sets the matching
    /// "...Set" flag so that Start loads the saved value next time.
    /// </summary>
    public void MusicIncrease()
    {
        if(MusicAmp < 10)
        {
            MusicAmp = MusicAmp + 1;
            PlayerPrefs.SetInt("MusicVolume", MusicAmp);
            PlayerPrefs.SetInt("MusicSet", 1);
        }
    }

    public void MusicDecrease()
    {
        // Stops at 0, which Update turns into silent soundtracks.
        if (MusicAmp > 0)
        {
            MusicAmp = MusicAmp - 1;
            PlayerPrefs.SetInt("MusicVolume", MusicAmp);
            PlayerPrefs.SetInt("MusicSet", 1);
        }
    }

    public void MasterIncrease()
    {
        // The top level, 10, gives AudioListener.volume 1.
        if (MasterAmp < 10)
        {
            MasterAmp = MasterAmp + 1;
            PlayerPrefs.SetInt("MasterVolume", MasterAmp);
            PlayerPrefs.SetInt("MasterSet", 1);
        }
    }

    public void MasterDecrease()
    {
        if (MasterAmp > 0)
        {
            MasterAmp = MasterAmp - 1;
            PlayerPrefs.SetInt("MasterVolume", MasterAmp);
            PlayerPrefs.SetInt("MasterSet", 1);
        }
    }


    public void SensitivityIncrease()
    {
        // The top level, 10, gives mouseSensitivity 260.
        if (SensitivityAmp < 10)
        {
            SensitivityAmp = SensitivityAmp + 1;
            PlayerPrefs.SetInt("SensitivityVolume", SensitivityAmp);
            PlayerPrefs.SetInt("SensitivitySet", 1);
        }
    }

    public void SensitivityDecrease()
    {
        // The lowest level, 0, still gives mouseSensitivity 60.
        if (SensitivityAmp > 0)
        {
            SensitivityAmp = SensitivityAmp - 1;
            PlayerPrefs.SetInt("SensitivityVolume", SensitivityAmp);
            PlayerPrefs.SetInt("SensitivitySet", 1);
        }

    }

}
