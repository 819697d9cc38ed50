/*
 * Plays the first-person level: the loading sequence that releases the player, movement, jumping,
 * mouse look, the pause and settings menus, losing at zero health, and the camera shake library
 * with its demo scripts. Most tests start from Released, which saves the given prefs on the title
 * screen, loads the level and taps l to skip the wait, so timings count from release. The shake
 * and demo tests load the level directly and do not need the player. Settings changed in the pause
 * menu are checked again after a reload to show they persist in PlayerPrefs.
 */
using Host;
using MilkShake;
using MilkShake.Demo;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Game
{
    /// <summary>Loads the level and skips the loading wait, as holding l does.</summary>
    static FirstPersonController Released(params (string key, int value)[] prefs)
    {
        Level(prefs);
        return Get<FirstPersonController>();
    }

    [Fact]
    public void HubLevelOneReachesAReleasedPlayer()
    {
        Load("TitleScreen");
        Click<TitleManager>("PlayButton");
        Click<MidLevelManager>("level1");
        // l is held and not released; holding it is enough to set StartPlayer.
        Commands.Hold("l", true);
        Assert.True(Get<UIManager>().StartPlayer);
        Commands.Hold("w", true);
        Commands.Wait(0.5f);
        Assert.True(Get<FirstPersonController>().transform.position.z > 6f);
    }

    [Fact]
    public void LoadingFillsThenReleasesThePlayerAndLowersTheFloor()
    {
        Load("Level");
        var ui = Get<UIManager>();
        Commands.Wait(5f);
        // After 5 s the bar reads between 40 and 55, about 10 per second, and the player is still
        // held.
        Assert.InRange(ui.slider.value, 40, 55);
        Assert.False(ui.StartPlayer);
        float t = 5f;
        // Runs one frame at a time from the 5 s mark, so t records when StartPlayer turns true:
        // between 10 and 13 s, with the bar full at 100.
        for (; !ui.StartPlayer && t < 15f; t += Commands.Step) Engine.Frame(Commands.Step);
        Assert.InRange(t, 10f, 13f);
        Assert.Equal(100f, ui.slider.value);
        Assert.True(ui.Elevator.isPlaying && ui.Loading.activeSelf);
        Commands.Wait(0.5f);
        // Half a second after release the loading bar, border and text are gone, the crosshair
        // shows, and the panel has begun fading below 0.9 alpha.
        Assert.False(ui.Loading.activeSelf || ui.LoadBar.activeSelf || ui.Border.activeSelf);
        Assert.True(ui.CrossHair.activeSelf);
        Assert.True(ui.Panel.GetComponent<Image>().color.a < 0.9f);
        Commands.Wait(4f);
        // By 4.5 s after release the floor is down at y 0 and the elevator sound has stopped; 3 s
        // later the panel is fully transparent.
        Assert.True(ui.ElevatorFloor.transform.position.y <= 0.01f);
        Assert.False(ui.Elevator.isPlaying);
        Commands.Wait(3f);
        Assert.Equal(0f, ui.Panel.GetComponent<Image>().color.a);
    }

    [Fact]
    public void PlayerWalksJumpsAndStartsTheSoundtrackOnlyOnceReleased()
    {
        Load("TitleScreen");
        // Health tier 5 gives a 450 maximum and Resolution 7 gives 1280 by 720; both are read when
        // the level loads.
        PlayerPrefs.SetInt("HealthValue", 5);
        PlayerPrefs.SetInt("Resolution", 7);
        Engine.LoadScene("Level");
        Commands.Hold("w", true);
        Commands.Wait(0.5f);
        var player = Get<FirstPersonController>();
        // Holding w before release leaves the player at z 0.
        Assert.Equal(0f, player.transform.position.z);
        Assert.Equal((450f, 450f), (player.slider.maxValue, player.slider.value));
        Assert.Equal((1280, 720), (Screen.width, Screen.height));

        Commands.Hold("l", true);
        Commands.Hold("l", false);
        float z = player.transform.position.z;
        Commands.Wait(1f);
        // One second of walking covers about 14 units; with mouse0 held, the next second covers
        // only 9 to 10.
        Assert.InRange(player.transform.position.z - z, 13.5f, 14.5f);
        Assert.True(player.FootSteps.isPlaying && player.Walking);
        Commands.Hold("mouse0", true);
        z = player.transform.position.z;
        Commands.Wait(1f);
        Assert.InRange(player.transform.position.z - z, 9f, 10f);
        Commands.Hold("mouse0", false);
        Commands.Hold("w", false);
        // Footsteps stop as soon as w is let go, with no wait.
        Assert.False(player.FootSteps.isPlaying);

        Commands.Hold("space", true);
        Commands.Hold("space", false);
        Assert.True(player.Jump.isPlaying);
        Commands.Wait(0.3f);
        // A tap of space lifts the player above 1.5 within 0.3 s; 2 s later it rests at y 0.5.
        Assert.True(player.transform.position.y > 1.5f);
        Commands.Wait(2f);
        Assert.Equal(0.5f, player.transform.position.y, 3);

        // About 11 s after release, one of the four soundtracks is playing.
        Commands.Wait(7f);
        Assert.Contains(new[] { player.SoundTrack1, player.SoundTrack2, player.SoundTrack3, player.SoundTrack4 }, s => s.isPlaying);
    }

    [Fact]
    public void WalkingShakesTheCameraUntilItStops()
    {
        var player = Released();
        var camera = Get<Shaker>().transform;
        Vector3 rest = camera.localPosition;
        Commands.Hold("d", true);
        Commands.Wait(0.5f);
        Assert.NotEqual(rest, camera.localPosition);
        Commands.Hold("d", false);
        Commands.Wait(1f);
        // One second after strafing stops, the camera's local position is back exactly at rest.
        Assert.Equal(rest, camera.localPosition);
    }

    [Fact]
    public void MouseTurnsThePlayerFasterWithHigherSensitivity()
    {
        // Applies one unit of horizontal mouse input for 0.25 s and returns the square root of how
        // far the forward vector moved, so a larger result means a wider turn.
        float Turn()
        {
            var player = Get<FirstPersonController>().transform;
            Vector3 before = player.forward;
            Commands.Mouse(1, 0);
            Commands.Wait(0.25f);
            Commands.Mouse(0, 0);
            return Mathf.Sqrt((player.forward - before).magnitude);
        }
        Released();
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        float normal = Turn();
        for (int i = 0; i < 6; i++) Click<PowerUpManager>("SensitivityIncrease");
        // Six increases reach 260, and one decrease in the settings test reaches 120; both fit a
        // default of 140 moved by 20 per click.
        Assert.Equal(260f, Get<MouseLook>().mouseSensitivity);
        Assert.True(Turn() > normal);
    }

    [Fact]
    public void PauseMenuStopsTimeAndItsButtonsWork()
    {
        Released(("ExtraCash", 300));
        var p = Get<PowerUpManager>();
        Assert.Equal("$$ : 300", p.CurrencyText.text);
        // Escape pauses by setting timeScale to 0, shows the panel and menu button, and unlocks
        // and shows the cursor; Close restores timeScale to 1.
        Commands.Hold("escape", true);
        Commands.Hold("escape", false);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(p.Panel.activeSelf && p.MenuButton.activeSelf && Cursor.visible);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Click<PowerUpManager>("Close");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(p.Panel.activeSelf);

        // The balance is changed by hand, so the saved value shows that Menu and Retry both write
        // it back before changing scene.
        p.Currency = 450;
        Click<PowerUpManager>("Menu");
        Assert.Equal(("Mid-Level", 450), (Engine.SceneName, PlayerPrefs.GetInt("ExtraCash")));

        Released(("ExtraCash", 100));
        p = Get<PowerUpManager>();
        p.Currency = 120;
        Click<PowerUpManager>("Retry");
        Assert.Equal(("Level", 120), (Engine.SceneName, PlayerPrefs.GetInt("ExtraCash")));
        Click<PowerUpManager>("ExitGame");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void SettingsStayInRangeAreSavedAndApply()
    {
        Released();
        var p = Get<PowerUpManager>();
        for (int i = 0; i < 8; i++) Click<PowerUpManager>("MusicIncrease");
        // Eight increases leave the music at 10, so it is capped there, and Soundtrack3 plays at
        // full volume.
        Assert.Equal((10, 1), (PlayerPrefs.GetInt("MusicVolume"), PlayerPrefs.GetInt("MusicSet")));
        Assert.Equal(1f, p.Soundtrack3.volume);
        for (int i = 0; i < 6; i++) Click<PowerUpManager>("MasterDecrease");
        // Six decreases bring master volume to 0, which is applied to AudioListener and shown on
        // slider2.
        Assert.Equal((0, 0f), (PlayerPrefs.GetInt("MasterVolume"), AudioListener.volume));
        Assert.Equal(0f, p.slider2.value);
        Click<PowerUpManager>("SensitivityDecrease");
        Assert.Equal(120f, Get<MouseLook>().mouseSensitivity);

        Engine.LoadScene("Level");
        Engine.Frame(Commands.Step);
        // After a reload, the music slider, master volume and sensitivity slider are restored from
        // PlayerPrefs.
        Assert.Equal((10f, 0f, 3f), (Get<PowerUpManager>().slider.value, AudioListener.volume, Get<PowerUpManager>().slider3.value));

        Commands.Hold("l", true);
        // With l held, holding u hides both the pause canvas and the crosshair canvas.
        Commands.Hold("u", true);
        Assert.False(Get<PowerUpManager>().GetComponent<Canvas>().enabled || Get<PowerUpManager>().CrossHairCanvas.enabled);
    }

    [Fact]
    public void NoHealthLeftLosesTheRun()
    {
        var player = Released();
        var p = Get<PowerUpManager>();
        player.slider.value = 0;
        // With the health slider at 0, one frame is enough to end the run: time stops, the cursor
        // shows, the lose text, buttons and panel appear, and the panel turns red.
        Engine.Frame(Commands.Step);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Cursor.visible);
        Assert.True(p.LoseText.activeSelf && p.MenuButton.activeSelf && p.RetryButton.activeSelf && p.Panel.activeSelf);
        var red = p.Panel.GetComponent<Image>().color;
        Assert.True(red.r >= 1f);
    }

    [Fact]
    public void SeparateShakeMovesTheCameraThenSettles()
    {
        Released();
        var camera = Get<Shaker>().transform;
        Vector3 rest = camera.localPosition;
        var preset = new ShakePreset { ShakeType = ShakeType.OneShot, Strength = 1f, Roughness = 5f, FadeIn = 0.1f, FadeOut = 0.5f };
        var instances = Shaker.ShakeAllSeparate(preset);
        // A single instance comes back, matching the level's one Shaker.
        Assert.Single(instances);
        Commands.Wait(0.2f);
        Assert.NotEqual(rest, camera.localPosition);
        // With a 0.1 s fade-in, the one-shot is already fading out at 0.2 s; by 0.8 s, past the
        // 0.5 s fade-out, it has stopped and the camera is at rest.
        Assert.Equal(ShakeState.FadingOut, instances[0].State);
        Commands.Wait(0.6f);
        Assert.Equal(ShakeState.Stopped, instances[0].State);
        Assert.Equal(rest, camera.localPosition);
    }

    [Fact]
    public void SustainedShakeHoldsUntilStopped()
    {
        Load("Level");
        var preset = new ShakePreset { ShakeType = ShakeType.Sustained, FadeIn = 0.1f };
        var shake = Shaker.ShakeAll(preset);
        Commands.Wait(2f);
        Assert.Equal(ShakeState.Sustained, shake.State);
        // The sustained shake still holds after 2 s; stopping it with a 0.3 s fade ends it within
        // 0.4 s.
        shake.Stop(0.3f);
        Commands.Wait(0.4f);
        Assert.Equal(ShakeState.Stopped, shake.State);
    }

    [Fact]
    public void ShakeFromAPointSkipsFarShakers()
    {
        Load("Level");
        var preset = new ShakePreset();
        var camera = Get<Shaker>().transform.position;
        // With a radius of 10, a point 50 away reaches no shaker, and a point 5 away reaches the
        // camera's.
        Assert.Empty(Shaker.ShakeAllFromPoint(camera + new Vector3(50, 0, 0), 10f, preset));
        Assert.Single(Shaker.ShakeAllFromPoint(camera + new Vector3(5, 0, 0), 10f, preset));
    }

    [Fact]
    public void ShakeClickerShakesOnAwakeAndOnClick()
    {
        Load("Level");
        var shaker = Get<Shaker>();
        var go = new GameObject("Clicker");
        // Kept inactive until its private fields are set by reflection, so that on activation it
        // finds them filled and starts the sustained idle shake.
        go.SetActive(false);
        var clicker = go.AddComponent<ShakeClicker>();
        var idle = new ShakeParameters { ShakeType = ShakeType.Sustained };
        var clicked = new ShakeParameters { Strength = 3f };
        foreach (var (field, value) in new (string, object)[] { ("shakeManager", shaker), ("idleShake", idle), ("clickedShake", clicked) })
            typeof(ShakeClicker).GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(clicker, value);
        Vector3 rest = shaker.transform.localPosition;
        go.SetActive(true);
        Commands.Wait(0.5f);
        Assert.NotEqual(rest, shaker.transform.localPosition);
        // OnMouseDown is sent as a message, which triggers the clicked shake without a real click.
        go.SendMessage("OnMouseDown");
        Commands.Wait(0.1f);
        Assert.True((shaker.transform.localPosition - rest).magnitude > 0f);
    }

    [Fact]
    public void CameraDistanceAndToggleAudio()
    {
        Load("Level");
        var go = new GameObject("Demo");
        // Kept inactive until the private points and audio source are set; on activation the
        // object sits halfway between start and end, at x 5.
        go.SetActive(false);
        var distance = go.AddComponent<CameraDistance>();
        var toggle = go.AddComponent<ToggleAudio>();
        var audio = go.AddComponent<AudioSource>();
        var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
        var start = new GameObject("start").transform; var end = new GameObject("end").transform;
        end.position = new Vector3(10, 0, 0);
        typeof(CameraDistance).GetField("startPoint", flags).SetValue(distance, start);
        typeof(CameraDistance).GetField("endPoint", flags).SetValue(distance, end);
        typeof(ToggleAudio).GetField("audioSource", flags).SetValue(toggle, audio);
        go.SetActive(true);
        Assert.Equal(new Vector3(5, 0, 0), go.transform.position);
        // A distance of 2 puts the object on the end point.
        distance.UISetDistance(2f);
        Assert.Equal(end.position, go.transform.position);
        toggle.UIToggle(true);
        Assert.True(audio.isPlaying);
        toggle.UIToggle(false);
        Assert.False(audio.isPlaying);
    }

    [Fact]
    public void MapFollowsThePlayerAtHeight100()
    {
        var player = Released();
        Commands.Hold("a", true);
        Commands.Wait(0.5f);
        // After half a second of strafing, the minimap sits over the player's x and z at a fixed
        // height of 100.
        Assert.Equal(new Vector3(player.transform.position.x, 100, player.transform.position.z), Get<MiniMap>().transform.position);
    }
}
