/*
 * Ends a level when the player enters this trigger. Player control is turned off through
 * UIManager.StartPlayer, and the elevator is raised while a UI panel fades. The victory text and
 * border are then shown and victory audio plays once. Five seconds after the rise starts, the
 * coroutine saves currency and the level-complete flag to PlayerPrefs, loads the Mid-Level scene,
 * and frees the cursor. Start must run first, because it looks up the UI, fade panel, text, border
 * and power-up manager by tag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FinishLevelElevator : MonoBehaviour
{
    public UIManager UIManager;
    public GameObject Panel;
    private Image PanelImage;
    public GameObject Elevator;
    private bool MoveElevator;
    private bool Fade;
    private bool FadeStarted;
    public GameObject VictoryText;
    private Text Victory;
    public GameObject Border;
    private Image BorderImage;
    private bool ShowVictoryScreen;
    private bool SecondFadeInB;
    public AudioSource VictoryAudio;
    private bool AudioCheck;
    public PowerUpManager Manager;
    private int Difficulty;
    // Start is called before the first frame update
    void Start()
    {
        // The lookups overwrite any inspector values for UIManager, Panel, VictoryText, Border and
        // Manager, so the scene must contain objects with these tags.
        GameObject UI = GameObject.FindGameObjectWithTag("UIManager");
        UIManager = UI.GetComponent<UIManager>();
        Panel = GameObject.FindGameObjectWithTag("Fade");
        PanelImage = Panel.GetComponent<Image>();
        VictoryText = GameObject.FindGameObjectWithTag("VictoryText");
        Border = GameObject.FindGameObjectWithTag("Border");
        BorderImage = Border.GetComponent<Image>();
        GameObject Power = GameObject.FindGameObjectWithTag("PowerUpsManager");
        Manager = Power.GetComponent<PowerUpManager>();
        // Read once here and later used by VictoryScreen to choose which level flag to save.
        Difficulty = PlayerPrefs.GetInt("Difficulty");
    }

    private void OnTriggerEnter(Collider other)
    {
        // Other colliders are ignored, and MoveElevator is never cleared, so one entry by the
        // player starts the whole sequence.
        if(other.tag == "Player")
        {
            UIManager.StartPlayer = false;
            MoveElevator = true;
        }
    }


    // Update is called once per frame
    void Update()
    {
        // The elevator rises 1.2 units per second until y reaches 3. A new VictoryScreen coroutine
        // starts on every rising frame.
        if(Elevator.transform.position.y < 3 && MoveElevator == true)
        {
            Elevator.transform.position += new Vector3(0, 1.2f * Time.deltaTime, 0);
            Fade = true;
            StartCoroutine(VictoryScreen());
        }

        // The crossfade starts once, so it runs as one 6-second fade.
        if(Fade == true && FadeStarted == false)
        {
            FadeStarted = true;
            FadeIn();
        }

        if(ShowVictoryScreen == true)
        {
            // Once ShowVictoryScreen is set, the text and border are re-enabled every frame.
            Victory = VictoryText.GetComponent<Text>();
            Victory.enabled = true;
            BorderImage.enabled = true;
        }
    }

    void FadeIn()
    {
        // Fades the panel's alpha toward 3 over 6 seconds. Because ignoreTimeScale is false, the
        // fade follows Time.timeScale.
        PanelImage.CrossFadeAlpha(3,6f, false);
    }

    /// <summary>
    /// A copy starts on every rising frame. AudioCheck keeps the victory audio to a single play,
    /// and the earliest copy reaches the save and scene load first.
    /// </summary>
    IEnumerator VictoryScreen()
    {
        yield return new WaitForSeconds(1f);
        ShowVictoryScreen = true;
        if (AudioCheck == false)
        {
            AudioCheck = true;
            VictoryAudio.Play();
        }
        yield return new WaitForSeconds(4f);
        // Overwrites ExtraCash with the manager's current Currency rather than adding to it.
        PlayerPrefs.SetInt("ExtraCash", Manager.Currency);
        // The Difficulty value is used as the level number. Values 1 to 19 mark a level complete,
        // which opens the next one in Mid-Level; level 20 has no level after it.
        if (Difficulty == 1)
        {
            PlayerPrefs.SetInt("Level1Complete", 1);
        }
        else if (Difficulty == 2)
        {
            PlayerPrefs.SetInt("Level2Complete", 1);
        }
        else if (Difficulty == 3)
        {
            PlayerPrefs.SetInt("Level3Complete", 1);
        }
        else if (Difficulty == 4)
        {
            PlayerPrefs.SetInt("Level4Complete", 1);
        }
        else if (Difficulty == 5)
        {
            PlayerPrefs.SetInt("Level5Complete", 1);
        }
        else if (Difficulty == 6)
        {
            PlayerPrefs.SetInt("Level6Complete", 1);
        }
        else if (Difficulty == 7)
        {
            PlayerPrefs.SetInt("Level7Complete", 1);
        }
        else if (Difficulty == 8)
        {
            PlayerPrefs.SetInt("Level8Complete", 1);
        }
        else if (Difficulty == 9)
        {
            PlayerPrefs.SetInt("Level9Complete", 1);
        }
        else if (Difficulty == 10)
        {
            PlayerPrefs.SetInt("Level10Complete", 1);
        }
        else if (Difficulty == 11)
        {
            PlayerPrefs.SetInt("Level11Complete", 1);
        }
        else if (Difficulty == 12)
        {
            PlayerPrefs.SetInt("Level12Complete", 1);
        }
        else if (Difficulty == 13)
        {
            PlayerPrefs.SetInt("Level13Complete", 1);
        }
        else if (Difficulty == 14)
        {
            PlayerPrefs.SetInt("Level14Complete", 1);
        }
        else if (Difficulty == 15)
        {
            PlayerPrefs.SetInt("Level15Complete", 1);
        }
        else if (Difficulty == 16)
        {
            PlayerPrefs.SetInt("Level16Complete", 1);
        }
        else if (Difficulty == 17)
        {
            PlayerPrefs.SetInt("Level17Complete", 1);
        }
        else if (Difficulty == 18)
        {
            PlayerPrefs.SetInt("Level18Complete", 1);
        }
        else if (Difficulty == 19)
        {
            PlayerPrefs.SetInt("Level19Complete", 1);
        }
        // The scene switch takes effect after this frame, so the cursor lines below still run.
        // They unlock and show the cursor for the Mid-Level menu.
        SceneManager.LoadScene("Mid-Level");
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
    }
}
