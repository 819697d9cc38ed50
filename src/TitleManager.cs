/*
 * Drives the title screen menu. Each public method is a button handler that either hides the four
 * main buttons and shows one dialog (credits, reset confirmation, exit confirmation or resolution
 * picker) over the shared CreditPanel backdrop, or reverses that and brings the buttons back,
 * playing Bleep as it does. ResolutionValue is an index from 1 to 19 into a fixed list of screen
 * sizes. Start loads it from PlayerPrefs, ResIncrease and ResDecrease step it with wrap-around,
 * Update shows it as text every frame, and ResConfirm saves it and applies it to the screen.
 * ResetYes wipes every PlayerPrefs key.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TitleManager : MonoBehaviour
{
    public GameObject ButtonPlay;
    public GameObject ButtonReset;
    public GameObject ButtonCredits;
    public GameObject ButtonExit;

    public GameObject CreditPanel;
    public GameObject CloseCreditButton;

    public AudioSource Bleep;

    public GameObject Text1, Text2, Text3, Text4, Text5, Text6, Text7;
    public GameObject Reset;
    public GameObject Exit;

    public Text ResText;
    /// <summary>
    /// Index from 1 to 19 into the resolution table that Update and ResConfirm share; 19 is 1920 X
    /// 1080, the value used when nothing has been saved.
    /// </summary>
    int ResolutionValue = 19;
    public GameObject ResolutionObj;
    public GameObject CloseResolutionButton;

    private void Start()
    {
        // Every dialog starts hidden, so only the main buttons show until a handler opens one.
        CreditPanel.SetActive(false);
        CloseCreditButton.SetActive(false);
        ResolutionObj.SetActive(false);

        Text1.SetActive(false);
        Text2.SetActive(false);
        Text3.SetActive(false);
        Text4.SetActive(false);
        Text5.SetActive(false);
        Text6.SetActive(false);
        Text7.SetActive(false);

        Reset.SetActive(false);
        Exit.SetActive(false);

        // GetInt returns 0 for a missing key, so a first launch, or the first launch after
        // ResetYes has run DeleteAll, falls back to index 19.
        if (PlayerPrefs.GetInt("ResolutionSet") == 0)
        {
            ResolutionValue = 19;
        }
        else
        {
            // A stored index outside 1 to 19 matches no branch in Update or ResConfirm, so the
            // label keeps its scene text and no resolution is applied.
            ResolutionValue = PlayerPrefs.GetInt("Resolution");
        }
    }

    private void Update()
    {
        // The label is rewritten from the index on every frame, so ResIncrease and ResDecrease
        // only need to change ResolutionValue. The strings here must stay in the same order as the
        // sizes passed to Screen.SetResolution in ResConfirm.
        if (ResolutionValue == 1)
        {
            ResText.text = "640 X 480";
        }
        else if (ResolutionValue == 2)
        {
            ResText.text = "720 X 480";
        }
        else if (ResolutionValue == 3)
        {
            ResText.text = "720 X 576";
        }
        else if (ResolutionValue == 4)
        {
            ResText.text = "800 X 600";
        }
        else if (ResolutionValue == 5)
        {
            ResText.text = "1024 X 768";
        }
        else if (ResolutionValue == 6)
        {
            ResText.text = "1152 X 864";
        }
        else if (ResolutionValue == 7)
        {
            ResText.text = "1280 X 720";
        }
        else if (ResolutionValue == 8)
        {
            ResText.text = "1280 X 768";
        }
        else if (ResolutionValue == 9)
        {
            ResText.text = "1280 X 800";
        }
        else if (ResolutionValue == 10)
        {
            ResText.text = "1280 X 960";
        }
        else if (ResolutionValue == 11)
        {
            ResText.text = "1280 X 1024";
        }
        else if (ResolutionValue == 12)
        {
            ResText.text = "1360 X 768";
        }
        else if (ResolutionValue == 13)
        {
            ResText.text = "1366 X 768";
        }
        else if (ResolutionValue == 14)
        {
            ResText.text = "1440 X 900";
        }
        else if (ResolutionValue == 15)
        {
            ResText.text = "1600 X 900";
        }
        else if (ResolutionValue == 16)
        {
            ResText.text = "1600 X 1024";
        }
        else if (ResolutionValue == 17)
        {
            ResText.text = "1600 X 1200";
        }
        else if (ResolutionValue == 18)
        {
            ResText.text = "1680 X 1050";
        }
        else if (ResolutionValue == 19)
        {
            ResText.text = "1920 X 1080";
        }

    }

    /// <summary>
    /// CreditPanel is also the backdrop for the reset, exit and resolution dialogs, so each opener
    /// turns it on and each closer turns it off.
    /// </summary>
    public void Credits()
    {
        ButtonPlay.SetActive(false);
        ButtonReset.SetActive(false);
        ButtonCredits.SetActive(false);
        ButtonExit.SetActive(false);
        ResolutionObj.SetActive(false);

        CreditPanel.SetActive(true);
        CloseCreditButton.SetActive(true);

        Text1.SetActive(true);
        Text2.SetActive(true);
        Text3.SetActive(true);
        Text4.SetActive(true);
        Text5.SetActive(true);
        Text6.SetActive(true);
        Text7.SetActive(true);

        Bleep.Play();
    }
    public void CloseCredits()
    {
        ButtonPlay.SetActive(true);
        ButtonReset.SetActive(true);
        ButtonCredits.SetActive(true);
        ButtonExit.SetActive(true);

        CreditPanel.SetActive(false);
        CloseCreditButton.SetActive(false);

        Text1.SetActive(false);
        Text2.SetActive(false);
        Text3.SetActive(false);
        Text4.SetActive(false);
        Text5.SetActive(false);
        Text6.SetActive(false);
        Text7.SetActive(false);

        Bleep.Play();
    }

    /// <summary>
    /// Opens the reset confirmation; nothing is deleted until ResetYes runs.
    /// </summary>
    public void ResetButton()
    {
        ButtonPlay.SetActive(false);
        ButtonReset.SetActive(false);
        ButtonCredits.SetActive(false);
        ButtonExit.SetActive(false);
        ResolutionObj.SetActive(false);

        Reset.SetActive(true);
        CreditPanel.SetActive(true);

        Bleep.Play();
    }

    public void ResetYes()
    {
        ButtonPlay.SetActive(true);
        ButtonReset.SetActive(true);
        ButtonCredits.SetActive(true);
        ButtonExit.SetActive(true);

        CreditPanel.SetActive(false);
        Reset.SetActive(false);

        // DeleteAll removes every key, including Resolution and ResolutionSet. ResolutionValue in
        // memory is not touched, so the picker keeps its current value until Start runs again.
        PlayerPrefs.DeleteAll();

        Bleep.Play();
    }
    public void ResetNo()
    {
        ButtonPlay.SetActive(true);
        ButtonReset.SetActive(true);
        ButtonCredits.SetActive(true);
        ButtonExit.SetActive(true);

        CreditPanel.SetActive(false);
        Reset.SetActive(false);

        Bleep.Play();
    }

    public void PlayButton()
    {
        SceneManager.LoadScene("Mid-Level");
        Bleep.Play();
    }

    public void ExitButton()
    {
        ButtonPlay.SetActive(false);
        ButtonReset.SetActive(false);
        ButtonCredits.SetActive(false);
        ButtonExit.SetActive(false);
        ResolutionObj.SetActive(false);

        CreditPanel.SetActive(true);
        Exit.SetActive(true);

        Bleep.Play();
    }

    public void ExitYes()
    {
        // Application.Quit has no effect in the Unity editor, only in a built player.
        Application.Quit();
    }

    public void ExitNo()
    {
        ButtonPlay.SetActive(true);
        ButtonReset.SetActive(true);
        ButtonCredits.SetActive(true);
        ButtonExit.SetActive(true);

        CreditPanel.SetActive(false);
        Exit.SetActive(false);

        Bleep.Play();
    }

    public void ResIncrease()
    {
        // Steps through the 19 entries with wrap-around: from 19 an increase goes to 1, otherwise
        // 7 becomes 8. Only ResolutionValue changes; nothing is saved or applied until ResConfirm.
        if (ResolutionValue == 19)
        {
            ResolutionValue = 1;
            Bleep.Play();
        }
        else
            ResolutionValue ++;
        
        Bleep.Play();
    }

    public void ResDecrease()
    {

        // Mirror of ResIncrease: from 1 a decrease wraps to 19, otherwise 8 becomes 7.
        if (ResolutionValue == 1)
        {
            ResolutionValue = 19;
            Bleep.Play();
        }
        else
            ResolutionValue--;

        Bleep.Play();
    }

    public void ResConfirm()
    {
        // Setting ResolutionSet to 1 tells Start on the next launch to read Resolution instead of
        // using the default of 19.
        PlayerPrefs.SetInt("Resolution", ResolutionValue);
        PlayerPrefs.SetInt("ResolutionSet", 1);

        Bleep.Play();

        // Each branch passes the size that Update shows for the same index, with fullscreen set to
        // true; for example, index 7 applies 1280 by 720.
        if(ResolutionValue == 1)
        {
            Screen.SetResolution(640, 480, true);
        }
        else if (ResolutionValue == 2)
        {
            Screen.SetResolution(720, 480, true);
        }
        else if (ResolutionValue == 3)
        {
            Screen.SetResolution(720, 576, true);
        }
        else if (ResolutionValue == 4)
        {
            Screen.SetResolution(800, 600, true);
        }
        else if (ResolutionValue == 5)
        {
            Screen.SetResolution(1024, 768, true);
        }
        else if (ResolutionValue == 6)
        {
            Screen.SetResolution(1152, 864, true);
        }
        else if (ResolutionValue == 7)
        {
            Screen.SetResolution(1280, 720, true);
        }
        else if (ResolutionValue == 8)
        {
            Screen.SetResolution(1280, 768, true);
        }
        else if (ResolutionValue == 9)
        {
            Screen.SetResolution(1280, 800, true);
        }
        else if (ResolutionValue == 10)
        {
            Screen.SetResolution(1280, 960, true);
        }
        else if (ResolutionValue == 11)
        {
            Screen.SetResolution(1280, 1024, true);
        }
        else if (ResolutionValue == 12)
        {
            Screen.SetResolution(1360, 768, true);
        }
        else if (ResolutionValue == 13)
        {
            Screen.SetResolution(1366, 768, true);
        }
        else if (ResolutionValue == 14)
        {
            Screen.SetResolution(1440, 900, true);
        }
        else if (ResolutionValue == 15)
        {
            Screen.SetResolution(1600, 900, true);
        }
        else if (ResolutionValue == 16)
        {
            Screen.SetResolution(1600, 1024, true);
        }
        else if (ResolutionValue == 17)
        {
            Screen.SetResolution(1600, 1200, true);
        }
        else if (ResolutionValue == 18)
        {
            Screen.SetResolution(1680, 1050, true);
        }
        else if (ResolutionValue == 19)
        {
            Screen.SetResolution(1920, 1080, true);
        }
    }

    /// <summary>
    /// Opens the resolution picker on the CreditPanel backdrop; choices made there take effect only
    /// through ResConfirm.
    /// </summary>
    public void ResOpen()
    {
        ButtonPlay.SetActive(false);
        ButtonReset.SetActive(false);
        ButtonCredits.SetActive(false);
        ButtonExit.SetActive(false);
        ResolutionObj.SetActive(false);

        CreditPanel.SetActive(true);
        ResolutionObj.SetActive(true);
        CloseResolutionButton.SetActive(true);

        Bleep.Play();
    }
    /// <summary>
    /// Returns to the main buttons. An unconfirmed ResolutionValue stays in memory and is shown
    /// again if the picker is reopened.
    /// </summary>
    public void ResClose()
    {
        ButtonPlay.SetActive(true);
        ButtonReset.SetActive(true);
        ButtonCredits.SetActive(true);
        ButtonExit.SetActive(true);
        ResolutionObj.SetActive(true);

        CreditPanel.SetActive(false);
        ResolutionObj.SetActive(false);

        Bleep.Play();
    }

}
