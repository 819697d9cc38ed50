/*
 * Drives the hub scene through its button handlers by name and checks currency, saved prefs, panel
 * visibility and camera anchors afterwards. Every test starts from the title screen, usually
 * through Hub, so the cash given there is the starting balance the worked numbers below are traced
 * from. Prefs saved before Play are read by the hub, and prefs the hub writes are read back after
 * it changes scene.
 */
using Host;
using UnityEngine;
using Xunit;

public class HubTests : Game
{
    /// <summary>
    /// ExtraCash is written on the title screen, before Play loads the hub, because the hub takes
    /// its balance from that pref; one more frame runs before the manager is fetched.
    /// </summary>
    static MidLevelManager Hub(int cash = 2000)
    {
        Load("TitleScreen");
        PlayerPrefs.SetInt("ExtraCash", cash);
        Click<TitleManager>("PlayButton");
        Engine.Frame(Commands.Step);
        return Get<MidLevelManager>();
    }

    [Fact]
    public void PlayReachesAWorkingHub()
    {
        var hub = Hub(750);
        Assert.Equal("Mid-Level", Engine.SceneName);
        // The 750 saved before Play appears unchanged in the label, so the balance comes straight
        // from ExtraCash.
        Assert.Equal("Currency : 750 $", hub.CurrencyText.text);
    }

    [Fact]
    public void NavigationMovesTheCameraBetweenAnchors()
    {
        var hub = Hub();
        var cam = Get<CameraFollow>();
        Click<MidLevelManager>("WorkShopButton");
        // The lobby is hidden 0.4 s into the move and shown again by 0.6 s; after a further 2 s
        // the camera is within 0.1 of the left anchor.
        Commands.Wait(0.4f);
        Assert.False(hub.Lobby.activeSelf);
        Commands.Wait(0.2f);
        Assert.True(hub.Lobby.activeSelf);
        Commands.Wait(2f);
        Assert.True(Vector3.Distance(cam.transform.position, cam.TargetLeft.position) < 0.1f);
        Click<MidLevelManager>("LobbyButton");
        Commands.Wait(2f);
        // Back in the lobby, the camera returns to the middle anchor and the workshop and
        // level-select objects are shown again.
        Assert.True(Vector3.Distance(cam.transform.position, cam.TargetMiddle.position) < 0.1f);
        Assert.True(hub.WorkShop.activeSelf && hub.LevelButtonObj.activeSelf);
        Click<MidLevelManager>("UpgradesButton");
        Commands.Wait(2f);
        Assert.True(Vector3.Distance(cam.transform.position, cam.TargetRight.position) < 0.1f);
        Assert.True(hub.Lobby2.activeSelf);
        Click<MidLevelManager>("LobbyButton2");
        // Checked with no wait: MoveLobby is set and the health slider hidden within the same
        // click.
        Assert.True(hub.MoveLobby && !hub.HealthSlider.activeSelf);
    }

    [Fact]
    public void HealthAndAmmoTiersCostAndSave()
    {
        var hub = Hub(200);
        Click<MidLevelManager>("UpgradesButton");
        Click<MidLevelManager>("HealthBuy");
        // From 200, the first health tier leaves 150, so it costs 50; the first ammo tier then
        // leaves 100.
        Assert.Equal((1, 150), (PlayerPrefs.GetInt("HealthValue"), hub.Currency));
        Click<MidLevelManager>("AmmoBuy");
        Assert.Equal((1, 100), (PlayerPrefs.GetInt("AmmoValue"), hub.Currency));
        Assert.Equal(1f, hub.HealthSlider2.GetComponent<UnityEngine.UI.Slider>().value);
        // With 100 left, the second health tier is refused: the cancel sound plays and neither the
        // tier nor the balance changes.
        Click<MidLevelManager>("HealthBuy");
        Assert.True(hub.Cancel.isPlaying);
        Assert.Equal((1, 100), (hub.HealthValue, hub.Currency));
        // AmmoValue is written directly instead of buying tiers up to 6, and a frame runs before
        // the label is expected to read Maxed.
        hub.AmmoValue = 6;
        Engine.Frame(Commands.Step);
        Assert.Equal("Maxed", hub.PurchaseText2.GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void WeaponsAreBoughtThenAssignedToSlots()
    {
        var hub = Hub(600);
        Click<MidLevelManager>("WorkShopButton");
        Click<MidLevelManager>("ChooseRocketLauncher");
        // Choosing a weapon only fills the price label; the rocket launcher is priced at 1000
        // while 600 is held.
        Assert.Equal("Purchase : -1000$", hub.BuyButtonText.text);
        // A weapon that is not owned cannot be assigned: the cancel sound plays and Slot1 is not
        // saved as 3.
        Click<MidLevelManager>("AssignWeaponsSlot1");
        Assert.True(hub.Cancel.isPlaying);
        Assert.NotEqual(3, PlayerPrefs.GetInt("Slot1"));
        Click<MidLevelManager>("Buy");
        Assert.False(hub.WeaponBought2 || hub.RocketLauncherManager.gameObject.activeSelf);
        Click<MidLevelManager>("ChooseFlameThrower");
        // The flamethrower takes 600 down to 100, a price of 500, sets WeaponBought1 and opens its
        // upgrade panel.
        Click<MidLevelManager>("Buy");
        Assert.True(hub.WeaponBought1 && hub.FlameThrowerManager.gameObject.activeSelf);
        Assert.Equal(100, hub.Currency);
        Click<MidLevelManager>("AssignWeaponsSlot2");
        Assert.Equal((2, "Slot 2 :\nflamethrower"), (PlayerPrefs.GetInt("Slot2"), hub.Slot2Text.text));
        Click<Upgrades>("CloseTab");
        Click<MidLevelManager>("ChooseChainGun");
        // The chain gun costs nothing here: Buy only opens its upgrade panel and the balance stays
        // at 100.
        Click<MidLevelManager>("Buy");
        Assert.True(hub.ChainGunManager.gameObject.activeSelf);
        Assert.Equal(100, hub.Currency);
    }

    [Fact]
    public void AFreshSaveKeepsTheSlot1Choice()
    {
        var hub = Hub(1000);
        Click<MidLevelManager>("WorkShopButton");
        Click<MidLevelManager>("ChooseFlameThrower");
        Click<MidLevelManager>("Buy");
        Click<MidLevelManager>("AssignWeaponsSlot1");
        Click<MidLevelManager>("level1");
        // Buying the flamethrower and putting it in slot 1 still holds after the move to the
        // level, where Slot1 reads 2.
        Assert.Equal(("Level", 2), (Engine.SceneName, PlayerPrefs.GetInt("Slot1")));
    }

    [Fact]
    public void UpgradesArePendingUntilConfirmedAndCapped()
    {
        var hub = Hub(1000);
        Click<MidLevelManager>("WorkShopButton");
        // With no weapon chosen, Buy opens the chain gun's upgrade panel, which the steps below
        // use.
        Click<MidLevelManager>("Buy");
        var shop = hub.ChainGunManager;
        for (int i = 0; i < 4; i++) Click<Upgrades>("ChainDamageButton");
        Click<Upgrades>("chainMutlishotButton");
        // Four damage clicks leave TempDamage at 3, so pending damage is capped at 3; with one
        // multishot the confirm label totals 1900.
        Assert.Equal((3, 1, "Confirm - 1900 $ "), (shop.TempDamage, shop.TempMultiShot, shop.ConfirmText.text));
        // 1900 against 1000 is refused: the cancel sound plays and nothing becomes permanent or is
        // charged.
        Click<Upgrades>("ConfirmButton");
        Assert.True(shop.Cancel.isPlaying);
        Assert.Equal((0, 1000), (shop.ChainPermDamage, hub.Currency));
        Click<Upgrades>("CloseTab");
        Assert.Equal((0, 0), (shop.TempDamage, shop.Cost));
        Assert.False(shop.gameObject.activeSelf);
        Click<MidLevelManager>("Buy");
        Click<Upgrades>("ChainDamageButton");
        Click<Upgrades>("ChainFireRateButton");
        // One damage and one fire-rate tier confirmed from 1000 leave 450, so they cost 550
        // together and both become permanent.
        Click<Upgrades>("ConfirmButton");
        Assert.Equal((1, 1, 450), (shop.ChainPermDamage, shop.ChainPermFireRate, hub.Currency));
        Assert.Equal(1f, shop.DamageBar.GetComponent<UnityEngine.UI.Slider>().value);
        Click<Upgrades>("CloseTab");
        Click<MidLevelManager>("ChooseDoubleBarrelShotgun");
        // WeaponBought4 is set directly so that Buy opens the double-barrel panel without
        // charging.
        hub.WeaponBought4 = true;
        Click<MidLevelManager>("Buy");
        Click<Upgrades>("DoubleMutlishotButton");
        Click<Upgrades>("DoubleMutlishotButton");
        // Two multishot clicks still leave 1 pending, so this weapon's multishot is capped at 1.
        Assert.Equal(1, hub.DoubleBarrelUpgradeManager.TempMultiShot);
    }

    [Fact]
    public void LevelSelectSavesAndLoadsTheLevel()
    {
        var hub = Hub(300);
        Click<MidLevelManager>("LevelButton");
        Assert.True(hub.Level20.activeSelf && hub.Panel2.activeSelf && !hub.LevelButtonObj.activeSelf);
        // While Panel2 is shown, level 2 is refused with the cancel sound and the hub stays
        // loaded.
        Click<MidLevelManager>("level2");
        Assert.True(hub.Cancel.isPlaying);
        Assert.Equal("Mid-Level", Engine.SceneName);
        Click<MidLevelManager>("CloseLevelButton");
        Assert.False(hub.Level1.activeSelf);
        Assert.True(hub.LevelButtonObj.activeSelf);
        hub.ChainGunManager.ChainPermFireRate = 2;
        Click<MidLevelManager>("level1");
        Assert.Equal("Level", Engine.SceneName);
        // Starting level 1 saves difficulty 1, the unchanged 300 cash, the hand-set fire rate and
        // WeaponBought0 as owned.
        Assert.Equal((1, 300, 2, 1), (PlayerPrefs.GetInt("Difficulty"), PlayerPrefs.GetInt("ExtraCash"), PlayerPrefs.GetInt("ChainFireRate"), PlayerPrefs.GetInt("WeaponBought0")));

        // Once Level1Complete is saved, a freshly loaded hub hides Panel2, and level 2 then loads
        // with difficulty 2.
        PlayerPrefs.SetInt("Level1Complete", 1);
        Engine.LoadScene("Mid-Level");
        Engine.Frame(Commands.Step);
        Click<MidLevelManager>("LevelButton");
        Assert.False(Get<MidLevelManager>().Panel2.activeSelf);
        Click<MidLevelManager>("level2");
        Assert.Equal(("Level", 2), (Engine.SceneName, PlayerPrefs.GetInt("Difficulty")));
    }

    [Fact]
    public void ExitSavesThenQuitsOrGoesToTheTitle()
    {
        var hub = Hub(900);
        Click<MidLevelManager>("ExitGame");
        Assert.True(hub.ExitPannel.activeSelf);
        Click<MidLevelManager>("ExitCancel");
        Assert.False(hub.ExitPannel.activeSelf);
        // The balance is changed after loading, so a saved 800 can only come from ExitMenu writing
        // it back; ExitDesk does the same with 650 before quitting.
        hub.Currency = 800;
        Click<MidLevelManager>("ExitMenu");
        Assert.Equal(("TitleScreen", 800), (Engine.SceneName, PlayerPrefs.GetInt("ExtraCash")));
        hub = Hub(700);
        hub.Currency = 650;
        Click<MidLevelManager>("ExitDesk");
        Assert.True(Engine.QuitRequested);
        Assert.Equal(650, PlayerPrefs.GetInt("ExtraCash"));
    }

    [Fact]
    public void StartShowsTheSavedProgress()
    {
        Load("TitleScreen");
        foreach (var (k, v) in new[] { ("HealthValue", 3), ("AmmoValue", 2), ("WeaponBought3", 1), ("TeslaDamage", 2), ("Slot1", 4), ("Resolution", 5) })
            PlayerPrefs.SetInt(k, v);
        Click<TitleManager>("PlayButton");
        Engine.Frame(Commands.Step);
        var hub = Get<MidLevelManager>();
        Assert.True(hub.WeaponBought3);
        Assert.Equal(2, hub.TeslaGunUpgradeManager.TeslaPermDamage);
        // Slot1 4 shows as the Tesla gun, HealthValue 3 sets the slider to 3, AmmoValue 2 prices
        // the next ammo tier at 300, and Resolution 5 gives 1024 by 768.
        Assert.Equal("Slot 1 :\nTesla Gun", hub.Slot1Text.text);
        Assert.Equal(3f, hub.HealthSlider.GetComponent<UnityEngine.UI.Slider>().value);
        Assert.Equal("purchase - 300", hub.PurchaseText2.GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal((1024, 768), (Screen.width, Screen.height));
    }
}
