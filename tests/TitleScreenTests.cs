/*
 * Loads the title scene and presses its buttons through Click to check the credits panel, the save
 * reset prompt, the resolution picker, Play, Exit and the cursor. Every test calls Load first and
 * reads state from the TitleManager fields.
 */
using Host;
using UnityEngine;
using Xunit;

public class TitleScreenTests : Game
{
    [Fact]
    public void CreditsOpenAndClose()
    {
        Load("TitleScreen");
        var t = Get<TitleManager>();
        Click<TitleManager>("Credits");
        // Opening the credits shows the panel and its texts and hides all four menu buttons;
        // closing reverses both.
        Assert.True(t.CreditPanel.activeSelf && t.CloseCreditButton.activeSelf && t.Text1.activeSelf && t.Text7.activeSelf);
        Assert.False(t.ButtonPlay.activeSelf || t.ButtonReset.activeSelf || t.ButtonCredits.activeSelf || t.ButtonExit.activeSelf);
        Assert.True(t.Bleep.isPlaying);
        Click<TitleManager>("CloseCredits");
        Assert.False(t.CreditPanel.activeSelf || t.Text4.activeSelf);
        Assert.True(t.ButtonPlay.activeSelf && t.ButtonExit.activeSelf);
    }

    [Fact]
    public void ResetDeletesSavesOnlyOnYes()
    {
        Load("TitleScreen");
        PlayerPrefs.SetInt("Level1Complete", 1);
        PlayerPrefs.SetInt("ExtraCash", 500);
        // Reset asks first: No keeps the saved values, while Yes zeroes both keys and brings the
        // menu back.
        Click<TitleManager>("ResetButton");
        Assert.True(Get<TitleManager>().Reset.activeSelf);
        Click<TitleManager>("ResetNo");
        Assert.Equal(500, PlayerPrefs.GetInt("ExtraCash"));
        Click<TitleManager>("ResetButton");
        Click<TitleManager>("ResetYes");
        Assert.Equal(0, PlayerPrefs.GetInt("ExtraCash"));
        Assert.Equal(0, PlayerPrefs.GetInt("Level1Complete"));
        Assert.True(Get<TitleManager>().ButtonPlay.activeSelf);
    }

    [Fact]
    public void ResolutionWrapsSavesAndIsShownAgain()
    {
        Load("TitleScreen");
        var t = Get<TitleManager>();
        Assert.Equal("1920 X 1080", t.ResText.text);
        Click<TitleManager>("ResOpen");
        Assert.True(t.ResolutionObj.activeSelf);
        // The list wraps: increasing from 1920 X 1080 gives 640 X 480, and decreasing goes back.
        Click<TitleManager>("ResIncrease");
        Assert.Equal("640 X 480", t.ResText.text);
        Click<TitleManager>("ResDecrease");
        Assert.Equal("1920 X 1080", t.ResText.text);
        Click<TitleManager>("ResDecrease");
        // A second decrease, confirmed, saves index 18 with ResolutionSet 1 and applies 1680×1050
        // fullscreen. A fresh scene load must show that choice again.
        Click<TitleManager>("ResConfirm");
        Assert.Equal((18, 1), (PlayerPrefs.GetInt("Resolution"), PlayerPrefs.GetInt("ResolutionSet")));
        Assert.Equal((1680, 1050, true), (Screen.width, Screen.height, Screen.fullScreen));
        Click<TitleManager>("ResClose");
        Assert.False(t.ResolutionObj.activeSelf);
        Engine.LoadScene("TitleScreen");
        Engine.Frame(Commands.Step);
        Assert.Equal("1680 X 1050", Get<TitleManager>().ResText.text);
    }

    [Fact]
    public void PlayLoadsTheHub()
    {
        Load("TitleScreen");
        Click<TitleManager>("PlayButton");
        Assert.Equal("Mid-Level", Engine.SceneName);
    }

    [Fact]
    public void ExitAsksThenQuits()
    {
        Load("TitleScreen");
        // Exit also asks for confirmation, and only Yes sets Engine.QuitRequested.
        Click<TitleManager>("ExitButton");
        Assert.True(Get<TitleManager>().Exit.activeSelf);
        Click<TitleManager>("ExitNo");
        Assert.False(Get<TitleManager>().Exit.activeSelf);
        Assert.False(Engine.QuitRequested);
        Click<TitleManager>("ExitYes");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void CursorChangerSetsItsTexture()
    {
        Load("TitleScreen");
        // The cursor must use CursorChanger's texture, with hotspot coordinates that sum to zero.
        Assert.Same(Get<CursorChanger>().cursor, Cursor.texture);
        Assert.Equal(0f, Cursor.hotspot.x + Cursor.hotspot.y);
    }
}
