/*
 * Runs the hub scene between levels. Start loads saved progress from PlayerPrefs and hides every
 * screen-specific object. Button handlers then change mode flags and indices such as MoveWorkShop,
 * Weapons, MoveDoorsUp and MoveDoorsDown. Update reads those each frame to show the selected
 * weapon's stats, the purchase labels, the health and ammo prices, and the door motion. Short
 * coroutines bring back navigation buttons half a second after a screen change. Leaving through a
 * level method, ExitDesk or ExitMenu writes owned weapons, the upgrade objects' Perm values,
 * Currency and a Difficulty number back to PlayerPrefs, then loads a scene or quits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MidLevelManager : MonoBehaviour
{
    /// <summary>
    /// Update reads this every frame. True keeps the workshop UI on (borders, weapon choosers, buy
    /// button and the selected weapon's stats); false hides all of it. WorkShopButton sets it, and
    /// LobbyButton, LobbyButton2, LevelButton and UpgradesButton clear it.
    /// </summary>
    public bool MoveWorkShop = false;
    public bool MoveLobby = true;
    public bool MoveUpgrades = false;

    /// <summary>
    /// One upgrade object per weapon index, 0 to 5 in the order chain gun, flamethrower, rocket
    /// launcher, tesla gun, double barrel, minigun. That order matches Weapons, the Choose methods
    /// and Buy. This class only shows or hides each object's panel and copies its Perm integers to
    /// and from PlayerPrefs.
    /// </summary>
    public Upgrades ChainGunManager, FlameThrowerManager, RocketLauncherManager, TeslaGunUpgradeManager, DoubleBarrelUpgradeManager, MiniGunUpgradeManager;

    /// <summary>
    /// Each navigation object is always switched together with its border. Lobby is shown only by
    /// DelayWorkShop and Lobby2 only by DelayUpgrades. WorkShop and Upgrades are hidden whenever
    /// any of the three screens opens and come back through DelayLobby or CloseLevelButton.
    /// </summary>
    public GameObject  WorkShop, Lobby, Lobby2, Upgrades;
    public GameObject WorkShopBorder, LobbyBorder, Lobby2Border, UpgradesBorder;

    /// <summary>
    /// While MoveWorkShop is true, Update rewrites BuyButtonText every frame from Weapons and the
    /// matching WeaponBought flag. Text set on it anywhere else is replaced on the next frame.
    /// </summary>
    public GameObject BuyButton;
    public Text BuyButtonText;
    public GameObject BuyButtonBorder, CurrencyBorder;

    /// <summary>
    /// Ownership flags, indexed the same way as Weapons. Index 0 starts true and Update forces it
    /// true every frame. Start turns the others on when the stored WeaponBoughtN value is 1. The
    /// level and exit methods write 1 back only for flags that are true.
    /// </summary>
    public bool WeaponBought0 = true, WeaponBought1, WeaponBought2, WeaponBought3, WeaponBought4, WeaponBought5;
    /// <summary>
    /// Raw PlayerPrefs integers behind the WeaponBought flags. Only the value 1 switches a flag on.
    /// A key that was never written reads as 0 and leaves the flag at its default.
    /// </summary>
    public int WeaponInt0, WeaponInt1, WeaponInt2, WeaponInt3, WeaponInt4, WeaponInt5;

    /// <summary>
    /// Money spent by Buy, HealthBuy and AmmoBuy. Start loads it from the ExtraCash key. Changes
    /// stay in memory until a level method, ExitDesk or ExitMenu writes it back under the same key.
    /// </summary>
    public int Currency;
    public Text CurrencyText;
    /// <summary>
    /// Buy sets this when it opens an owned weapon's upgrade panel. While it is true, Update stops
    /// turning the six chooser buttons back on, so the choosers Buy just hid stay hidden.
    /// </summary>
    public bool UpgradePannel = false;
    /// <summary>
    /// Bleep plays for navigation and successful actions. Cancel plays for a refused purchase, slot
    /// assignment or locked level. Cash plays when a purchase goes through.
    /// </summary>
    public AudioSource Bleep, Cancel, Cash;

    /// <summary>
    /// Update shows both only while MoveWorkShop is true and hides them every frame otherwise.
    /// </summary>
    public GameObject BorderGeneral, BorderNames;
    public GameObject WeaponChooser0, WeaponChooser1, WeaponChooser2, WeaponChooser3, WeaponChooser4, WeaponChooser5;
    /// <summary>
    /// Index of the weapon shown in the workshop, 0 to 5, set only by the Choose methods and 0 by
    /// default. Update uses it to choose which ActivateN group is on and which price label shows.
    /// Buy, AssignWeaponsSlot1 and AssignWeaponsSlot2 act only on the weapon it names.
    /// </summary>
    public int Weapons;

    public int ChainGunDamage, ChainGunFireRate, ChainGunMultiShot;

    /// <summary>
    /// The ten objects making up weapon 0's stat display, switched as one unit by Activate0. The
    /// rows for indices 1 to 5 below follow the same layout with their own ActivateN methods.
    /// </summary>
    public GameObject Name0, Damage0, DamageBar0, FireRate0, FireRateBar0, MultiShot0, MultiShotBar0, DamageOverTime0, DamageOverTimeBar0, WeaponObject0;

    public GameObject Name1, Damage1, DamageBar1, FireRate1, FireRateBar1, MultiShot1, MultiShotBar1, DamageOverTime1, DamageOverTimeBar1, WeaponObject1;

    public GameObject Name2, Damage2, DamageBar2, FireRate2, FireRateBar2, MultiShot2, MultiShotBar2, DamageOverTime2, DamageOverTimeBar2, WeaponObject2;

    public GameObject Name3, Damage3, DamageBar3, FireRate3, FireRateBar3, MultiShot3, MultiShotBar3, DamageOverTime3, DamageOverTimeBar3, WeaponObject3;

    public GameObject Name4, Damage4, DamageBar4, FireRate4, FireRateBar4, MultiShot4, MultiShotBar4, DamageOverTime4, DamageOverTimeBar4, WeaponObject4;

    public GameObject Name5, Damage5, DamageBar5, FireRate5, FireRateBar5, MultiShot5, MultiShotBar5, DamageOverTime5, DamageOverTimeBar5, WeaponObject5;

    /// <summary>
    /// The two door objects always move by the same step. Only SlidingDoor1's height is compared
    /// with the SlidingDoor1Up and SlidingDoor1Down markers, so SlidingDoor2 stops wherever that
    /// comparison leaves it.
    /// </summary>
    public GameObject SlidingDoor1, SlidingDoor2;
    /// <summary>
    /// LevelButton and CloseLevelButton each set these as an opposite pair, so after either call
    /// exactly one of them is true. Update moves the doors in that flag's direction until
    /// SlidingDoor1 passes the matching marker.
    /// </summary>
    bool MoveDoorsUp = false, MoveDoorsDown = false;
    public Transform SlidingDoor1Down, SlidingDoor1Up;
    /// <summary>
    /// LevelButton hides the LevelBorder pair and shows the CloseLevelBorder pair; CloseLevelButton
    /// swaps them back. After either call only one pair is visible.
    /// </summary>
    public GameObject LevelBorder, LevelButtonObj, CloseLevelBorder, CloseLevelButtonObj;
    /// <summary>
    /// Each level N has a button and a border that appear only on the level selection screen. It
    /// also has a private LevelNComplete flag, loaded in Start from the key of the same name. Panel
    /// N+1 follows level N's flag: LevelButton shows it while level N is incomplete, which is the
    /// same condition under which levelN+1 plays Cancel instead of loading.
    /// </summary>
    public GameObject Level1, Level1Border;
    bool Level1Complete;
    public GameObject Level2, Level2Border;
    bool Level2Complete;
    /// <summary>
    /// Panels 2 to 20 have no panel for level 1, because level1 has no completion requirement.
    /// </summary>
    public GameObject Panel2;
    public GameObject Level3, Level3Border;
    bool Level3Complete;
    public GameObject Panel3;
    public GameObject Level4, Level4Border;
    bool Level4Complete;
    public GameObject Panel4;
    public GameObject Level5, Level5Border;
    bool Level5Complete;
    public GameObject Panel5;
    public GameObject Level6, Level6Border;
    bool Level6Complete;
    public GameObject Panel6;
    public GameObject Level7, Level7Border;
    bool Level7Complete;
    public GameObject Panel7;
    public GameObject Level8, Level8Border;
    bool Level8Complete;
    public GameObject Panel8;
    public GameObject Level9, Level9Border;
    bool Level9Complete;
    public GameObject Panel9;
    public GameObject Level10, Level10Border;
    bool Level10Complete;
    public GameObject Panel10;
    public GameObject Level11, Level11Border;
    bool Level11Complete;
    public GameObject Panel11;
    public GameObject Level12, Level12Border;
    bool Level12Complete;
    public GameObject Panel12;
    public GameObject Level13, Level13Border;
    bool Level13Complete;
    public GameObject Panel13;
    public GameObject Level14, Level14Border;
    bool Level14Complete;
    public GameObject Panel14;
    public GameObject Level15, Level15Border;
    bool Level15Complete;
    public GameObject Panel15;
    public GameObject Level16, Level16Border;
    bool Level16Complete;
    public GameObject Panel16;
    public GameObject Level17, Level17Border;
    bool Level17Complete;
    public GameObject Panel17;
    public GameObject Level18, Level18Border;
    bool Level18Complete;
    public GameObject Panel18;
    public GameObject Level19, Level19Border;
    bool Level19Complete;
    public GameObject Panel19;
    public GameObject Level20, Level20Border;
    bool Level20Complete;
    public GameObject Panel20;

    /// <summary>
    /// Slot controls appear only in the workshop. Slot1 and Slot2 hold saved slot codes from 1 to
    /// 6, one more than the weapon index, and 0 when no code was saved.
    /// </summary>
    public GameObject Slot1Border;
    public Text Slot1Text;
    public GameObject Slot1Button;
    int Slot1;
    public GameObject Slot2Border;
    public Text Slot2Text;
    public GameObject Slot2Button;
    int Slot2;

    /// <summary>
    /// Health upgrade row on the upgrades screen. Update sets HealthSlider from HealthValue and
    /// writes the next tier's price into PurchaseText's Text component.
    /// </summary>
    public GameObject Text1, border1, rawImage, HealthSlider, PurchaseText, border2, Button;
    /// <summary>
    /// Difficulty written by level1, ExitDesk and ExitMenu; level2 to level20 write their own
    /// number instead. The default is 1, but as a public serialized field the value set in the
    /// inspector takes precedence.
    /// </summary>
    public int LevelDifficulty1 = 1;
    /// <summary>
    /// Purchased health tier, running from 0 up to 6. Start loads it, HealthBuy raises it by one
    /// per purchase and saves it at once, and Update shows its price or Maxed.
    /// </summary>
    public int HealthValue;



    /// <summary>
    /// Ammo upgrade row, laid out like the health row. Update drives HealthSlider2 from AmmoValue
    /// and writes the next ammo price into PurchaseText2.
    /// </summary>
    public GameObject Text2, borderU2, rawImage2, HealthSlider2, PurchaseText2, border3, Button2;
    /// <summary>
    /// Purchased ammo tier, 0 to 6, with the same prices as health. AmmoBuy saves it under the
    /// AmmoValue key after each purchase, and Start reads it back.
    /// </summary>
    public int AmmoValue;

    /// <summary>
    /// ExitGame shows this pair and ExitCancel hides it. Start keeps both hidden at scene load.
    /// </summary>
    public GameObject Exit, ExitPannel;

    private void Awake()
    {
        // Time.timeScale carries over between scene loads, so it is reset here. At 0, the
        // WaitForSeconds delays in the coroutines would never end, and Time.deltaTime in the door
        // movement would stay 0.
        Time.timeScale = 1;
        // The cursor is unlocked and made visible so the mouse can reach the UI buttons, whatever
        // state the previous scene left it in.
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
    }

    /// <summary>
    /// Puts the scene into its lobby state. It hides every object that belongs to the workshop,
    /// upgrades, level selection or exit screens, and leaves the WorkShop, Upgrades and
    /// LevelButtonObj entries as the scene sets them. It then reads level progress, ownership,
    /// upgrade values, currency, slots, tiers and the screen resolution from PlayerPrefs. A missing
    /// key reads as 0.
    /// </summary>
    void Start()
    {
        // Lobby and Lobby2 only appear after a screen is opened, through DelayWorkShop and
        // DelayUpgrades.
        Lobby.SetActive(false);
        LobbyBorder.SetActive(false);

        Lobby2.SetActive(false);
        Lobby2Border.SetActive(false);

        Time.timeScale = 1;

        BorderGeneral.SetActive(false);
        BorderNames.SetActive(false);
        // While MoveWorkShop is false, Update's else branch hides all six stat groups every frame.
        // The lobby therefore shows no weapon stats from the first frame on.
        Activate0(false);
        Activate1(false);
        Activate3(false);
        Activate4(false);
        Activate5(false);

        // Choosers reappear when WorkShopButton runs and, while UpgradePannel is false, on every
        // Update frame in the workshop.
        WeaponChooser0.SetActive(false);
        WeaponChooser1.SetActive(false);
        WeaponChooser2.SetActive(false);
        WeaponChooser3.SetActive(false);
        WeaponChooser4.SetActive(false);
        WeaponChooser5.SetActive(false);

        // The buy button and its border stay hidden outside the workshop, again enforced every
        // frame by Update's else branch.
        BuyButton.SetActive(false);
        BuyButtonBorder.SetActive(false);

        // Every weapon upgrade panel starts closed. Buy opens the one for the selected owned
        // weapon, and LobbyButton closes all six again.
        ChainGunManager.ChainGunPannel.SetActive(false);
        FlameThrowerManager.FlameThrowerPannel.SetActive(false);
        RocketLauncherManager.RocketLauncherPannel.SetActive(false);
        TeslaGunUpgradeManager.TeslaGunPannel.SetActive(false);
        DoubleBarrelUpgradeManager.DoubleBarrelPannel.SetActive(false);
        MiniGunUpgradeManager.MiniGunPannel.SetActive(false);

        // Currency display is off in the lobby. WorkShopButton and UpgradesButton turn it on, and
        // LobbyButton and LobbyButton2 turn it off.
        CurrencyText.enabled = false;
        CurrencyBorder.SetActive(false);

        // Slot labels keep the text chosen below even while hidden, so they read correctly as soon
        // as WorkShopButton enables them.
        Slot1Border.SetActive(false);
        Slot1Text.enabled = false;
        Slot1Button.SetActive(false);

        Slot2Border.SetActive(false);
        Slot2Text.enabled = false;
        Slot2Button.SetActive(false);

        // Level selection starts closed. Only LevelButton shows the close pair and the twenty
        // level buttons.
        CloseLevelBorder.SetActive(false);
        CloseLevelButtonObj.SetActive(false);

        // All twenty level buttons start hidden. LevelButton shows every one of them whether or
        // not it is unlocked, and locking is handled by the panels and the levelN gates.
        Level1.SetActive(false);
        Level1Border.SetActive(false);

        Level2.SetActive(false);
        Level2Border.SetActive(false);

        Level3.SetActive(false);
        Level3Border.SetActive(false);

        Level4.SetActive(false);
        Level4Border.SetActive(false);

        Level5.SetActive(false);
        Level5Border.SetActive(false);

        Level6.SetActive(false);
        Level6Border.SetActive(false);

        Level7.SetActive(false);
        Level7Border.SetActive(false);

        Level8.SetActive(false);
        Level8Border.SetActive(false);

        Level9.SetActive(false);
        Level9Border.SetActive(false);

        Level10.SetActive(false);
        Level10Border.SetActive(false);

        Level11.SetActive(false);
        Level11Border.SetActive(false);

        Level12.SetActive(false);
        Level12Border.SetActive(false);

        Level13.SetActive(false);
        Level13Border.SetActive(false);

        Level14.SetActive(false);
        Level14Border.SetActive(false);

        Level15.SetActive(false);
        Level15Border.SetActive(false);

        Level16.SetActive(false);
        Level16Border.SetActive(false);

        Level17.SetActive(false);
        Level17Border.SetActive(false);

        Level18.SetActive(false);
        Level18Border.SetActive(false);

        Level19.SetActive(false);
        Level19Border.SetActive(false);

        Level20.SetActive(false);
        Level20Border.SetActive(false);


        // A key that was never saved reads as 0, so on a fresh save every LevelNComplete flag
        // stays false and only level1 will load. This class reads these keys but never writes
        // them.
        if (PlayerPrefs.GetInt("Level1Complete") == 1)
        {
            Level1Complete = true;
            Panel2.SetActive(false);

        }

        if (PlayerPrefs.GetInt("Level2Complete") == 1)
        {
            Level2Complete = true;
            Panel3.SetActive(false);

        }

        // Each block handles one level in the same way: a stored 1 marks level N complete and ties
        // off Panel N+1.
        if (PlayerPrefs.GetInt("Level3Complete") == 1)
        {
            Level3Complete = true;
            Panel4.SetActive(false);

        }

        if (PlayerPrefs.GetInt("Level4Complete") == 1)
        {
            Level4Complete = true;
            Panel5.SetActive(false);

        }

        if (PlayerPrefs.GetInt("Level5Complete") == 1)
        {
            Level5Complete = true;
            Panel6.SetActive(false);

        }

        if (PlayerPrefs.GetInt("Level6Complete") == 1)
        {
            Level6Complete = true;
            Panel7.SetActive(false);

        }

        if (PlayerPrefs.GetInt("Level7Complete") == 1)
        {
            Level7Complete = true;
            Panel8.SetActive(false);

        }

        if (PlayerPrefs.GetInt("Level8Complete") == 1)
        {
            Level8Complete = true;
            Panel9.SetActive(false);

        }

        if (PlayerPrefs.GetInt("Level9Complete") == 1)
        {
            Level9Complete = true;
            Panel10.SetActive(false);

        }

        if (PlayerPrefs.GetInt("Level10Complete") == 1)
        {
            Level10Complete = true;
            Panel11.SetActive(false);

        }

        if (PlayerPrefs.GetInt("Level11Complete") == 1)
        {
            Level11Complete = true;
            Panel12.SetActive(false);

        }

        if (PlayerPrefs.GetInt("Level12Complete") == 1)
        {
            Level12Complete = true;
            Panel13.SetActive(false);

        }

        if (PlayerPrefs.GetInt("Level13Complete") == 1)
        {
            Level13Complete = true;
            Panel14.SetActive(false);

        }

        if (PlayerPrefs.GetInt("Level14Complete") == 1)
        {
            Level14Complete = true;
            Panel15.SetActive(false);

        }

        if (PlayerPrefs.GetInt("Level15Complete") == 1)
        {
            Level15Complete = true;
            Panel16.SetActive(false);

        }

        if (PlayerPrefs.GetInt("Level16Complete") == 1)
        {
            Level16Complete = true;
            Panel17.SetActive(false);

        }

        if (PlayerPrefs.GetInt("Level17Complete") == 1)
        {
            Level17Complete = true;
            Panel18.SetActive(false);

        }

        if (PlayerPrefs.GetInt("Level18Complete") == 1)
        {
            Level18Complete = true;
            Panel19.SetActive(false);

        }

        if (PlayerPrefs.GetInt("Level19Complete") == 1)
        {
            Level19Complete = true;
            Panel20.SetActive(false);

        }

        // Every level panel starts hidden whatever the flags say. LevelButton decides which ones
        // to show from the flags loaded above.
        Panel2.SetActive(false);
        Panel3.SetActive(false);
        Panel4.SetActive(false);
        Panel5.SetActive(false);
        Panel6.SetActive(false);
        Panel7.SetActive(false);
        Panel8.SetActive(false);
        Panel9.SetActive(false);
        Panel10.SetActive(false);
        Panel11.SetActive(false);
        Panel12.SetActive(false);
        Panel13.SetActive(false);
        Panel14.SetActive(false);
        Panel15.SetActive(false);
        Panel16.SetActive(false);
        Panel17.SetActive(false);
        Panel18.SetActive(false);
        Panel19.SetActive(false);
        Panel20.SetActive(false);

        // PlayerPrefs stores no booleans, so ownership is kept as an integer where 1 means owned.
        WeaponInt0 = PlayerPrefs.GetInt("WeaponBought0");
        WeaponInt1 = PlayerPrefs.GetInt("WeaponBought1");
        WeaponInt2 = PlayerPrefs.GetInt("WeaponBought2");
        WeaponInt3 = PlayerPrefs.GetInt("WeaponBought3");
        WeaponInt4 = PlayerPrefs.GetInt("WeaponBought4");
        WeaponInt5 = PlayerPrefs.GetInt("WeaponBought5");

        // Saved Perm values overwrite the upgrade objects' current values before any button can be
        // pressed. A missing key sets 0. The level and exit methods write the same keys back, so
        // these values make a round trip through this scene.
        ChainGunManager.ChainPermDamage = PlayerPrefs.GetInt("ChainDamage");
        ChainGunManager.ChainPermFireRate = PlayerPrefs.GetInt("ChainFireRate");
        ChainGunManager.ChainPermMultiShot = PlayerPrefs.GetInt("ChainMultiShot");

        // FlameThrower and TeslaGun store only Damage and FireRate. The other four weapons also
        // store MultiShot.
        FlameThrowerManager.FlamePermDamage = PlayerPrefs.GetInt("FlameDamage");
        FlameThrowerManager.FlamePermFireRate = PlayerPrefs.GetInt("FlameFireRate");

        RocketLauncherManager.RocketPermDamage = PlayerPrefs.GetInt("RocketDamage");
        RocketLauncherManager.RocketPermFireRate = PlayerPrefs.GetInt("RocketFireRate");
        RocketLauncherManager.RocketPermMultiShot = PlayerPrefs.GetInt("RocketMultiShot");

        TeslaGunUpgradeManager.TeslaPermDamage = PlayerPrefs.GetInt("TeslaDamage");
        TeslaGunUpgradeManager.TeslaPermFireRate = PlayerPrefs.GetInt("TeslaFireRate");

        DoubleBarrelUpgradeManager.DoublePermDamage = PlayerPrefs.GetInt("DoubleDamage");
        DoubleBarrelUpgradeManager.DoublePermFireRate = PlayerPrefs.GetInt("DoubleFireRate");
        DoubleBarrelUpgradeManager.DoublePermMultiShot = PlayerPrefs.GetInt("DoubleMultiShot");

        MiniGunUpgradeManager.MiniPermDamage = PlayerPrefs.GetInt("MiniDamage");
        MiniGunUpgradeManager.MiniPermFireRate = PlayerPrefs.GetInt("MiniFireRate");
        MiniGunUpgradeManager.MiniPermMultiShot = PlayerPrefs.GetInt("MiniMultiShot");

        // Only a stored 1 sets a flag. Any other value leaves the field as it was, so a flag that
        // is already true, such as WeaponBought0, is never cleared here.
        if (WeaponInt0 == 1)
        {
            WeaponBought0 = true;
        }

        if (WeaponInt1 == 1)
        {
            WeaponBought1 = true;
        }

        if (WeaponInt2 == 1)
        {
            WeaponBought2 = true;
        }

        if (WeaponInt3 == 1)
        {
            WeaponBought3 = true;
        }

        if (WeaponInt4 == 1)
        {
            WeaponBought4 = true;
        }

        if (WeaponInt5 == 1)
        {
            WeaponBought5 = true;
        }

        // Currency from previous visits and level rewards is read from ExtraCash. A missing key
        // starts the player at 0.
        Currency = PlayerPrefs.GetInt("ExtraCash");

        // A slot code is the weapon index plus one: 1 is the chaingun (index 0), up to 6 for the
        // minigun (index 5). A code of 0, or any value outside 1 to 6, matches no branch and
        // leaves the label as the scene set it.
        Slot1 = PlayerPrefs.GetInt("Slot1");
        Slot2 = PlayerPrefs.GetInt("Slot2");

        if (Slot1 == 1)
        {
            Slot1Text.text = ("Slot 1 :\nchaingun");
        }
        else if (Slot1 == 2)
        {
            Slot1Text.text = ("Slot 1 :\nflamethrower");
        }
        else if (Slot1 == 3)
        {
            Slot1Text.text = ("Slot 1 :\nRocket Launcher");
        }
        else if (Slot1 == 4)
        {
            Slot1Text.text = ("Slot 1 :\nTesla Gun");
        }
        else if (Slot1 == 5)
        {
            Slot1Text.text = ("Slot 1 :\nDouble Barrel Shotgun");
        }
        else if (Slot1 == 6)
        {
            Slot1Text.text = ("Slot 1 :\nMiniGun");
        }
        // Slot 2 uses the same code table as slot 1. On a fresh save it reads 0 and its label
        // keeps the scene's text.
        if (Slot2 == 1)
        {
            Slot2Text.text = ("Slot 2 :\nchaingun");
        }
        else if (Slot2 == 2)
        {
            Slot2Text.text = ("Slot 2 :\nflamethrower");
        }
        else if (Slot2 == 3)
        {
            Slot2Text.text = ("Slot 2 :\nRocket Launcher");
        }
        else if (Slot2 == 4)
        {
            Slot2Text.text = ("Slot 2 :\nTesla Gun");
        }
        else if (Slot2 == 5)
        {
            Slot2Text.text = ("Slot 2 :\nDouble Barrel Shotgun");

        }
        else if (Slot2 == 6)
        {
            Slot2Text.text = ("Slot 2 :\nMiniGun");

        }

        // Loaded so that Update's slider and price label reflect health tiers bought on earlier
        // visits.
        HealthValue = PlayerPrefs.GetInt("HealthValue");
        

        // The health row is visible only on the upgrades screen. UpgradesButton shows it and
        // LobbyButton2 hides it.
        Text1.SetActive(false);
        border1.SetActive(false);
        rawImage.SetActive(false);
        HealthSlider.SetActive(false);
        PurchaseText.SetActive(false);
        border2.SetActive(false);
        Button.SetActive(false);

        // Loaded for the same reason as HealthValue, driving HealthSlider2 and PurchaseText2 in
        // Update.
        AmmoValue = PlayerPrefs.GetInt("AmmoValue");

        Text2.SetActive(false);
        borderU2.SetActive(false);
        rawImage2.SetActive(false);
        HealthSlider2.SetActive(false);
        PurchaseText2.SetActive(false);
        borderU2.SetActive(false);
        Button2.SetActive(false);
        border3.SetActive(false);

        // The exit confirmation stays hidden until ExitGame is pressed.
        Exit.SetActive(false);
        ExitPannel.SetActive(false);

        // Applies the saved Resolution index as a fullscreen mode. For example, 7 gives 1280 x 720
        // and 19 gives 1920 x 1080. Index 0, which a missing key returns, or any value outside 1
        // to 19 matches no branch and leaves the current resolution unchanged.
        int Resolution = PlayerPrefs.GetInt("Resolution");

        if (Resolution == 1)
        {
          Screen.SetResolution(640, 480, true);
            
        }
        else if (Resolution == 2)
        {
            Screen.SetResolution(720,480,true);
           
        }
        else if (Resolution == 3)
        {
            Screen.SetResolution(720, 576, true);
            
        }
        else if (Resolution == 4)
        {
            Screen.SetResolution(800, 600, true);
            
        }
        else if (Resolution == 5)
        {
            Screen.SetResolution(1024,768,true);
            
        }
        else if (Resolution == 6)
        {
            Screen.SetResolution(1152,864,true);
            
        }
        else if (Resolution == 7)
        {
            Screen.SetResolution(1280,720,true);
           
        }
        else if (Resolution == 8)
        {
            Screen.SetResolution(1280,768,true);
            
        }
        else if (Resolution == 9)
        {
            Screen.SetResolution(1280,800,true);
            
        }
        else if (Resolution == 10)
        {
            Screen.SetResolution(1280,960,true);
            
        }
        else if (Resolution == 11)
        {
            Screen.SetResolution(1280,1024,true);
            
        }
        else if (Resolution == 12)
        {
            Screen.SetResolution(1360,768,true);
            
        }
        else if (Resolution == 13)
        {
            Screen.SetResolution(1366,768,true);
            
        }else if (Resolution == 14)
        {
            Screen.SetResolution(1440,900,true);
            
        }else if (Resolution == 15)
        {
            Screen.SetResolution(1600,900,true);
           
        }else if (Resolution == 16)
        {
            Screen.SetResolution(1600,1024,true);
            
        }else if (Resolution == 17)
        {
            Screen.SetResolution(1600,1200,true);
            
        }else if (Resolution == 18)
        {
            Screen.SetResolution(1680,1050,true);
            
        }else if (Resolution == 19)
        {
            Screen.SetResolution(1920,1080,true);
            
        }


    }

    /// <summary>
    /// Redraws from state every frame instead of reacting to clicks. It updates the currency text,
    /// the workshop group for the current Weapons index, the door motion, and both price labels.
    /// Button handlers only change flags and numbers, and what the player sees follows on the next
    /// frame.
    /// </summary>
    void Update()
    {
        // Rewritten every frame, so each change to Currency in Buy, HealthBuy or AmmoBuy shows
        // without those methods touching the text.
        CurrencyText.text = ("Currency : " + Currency + " $");
        // Forcing this every frame keeps the chaingun owned whatever the saved data holds. Buy
        // then always opens its upgrade panel, and both slot methods always accept it.
        WeaponBought0 = true;

        // While the slot value read at Start is 0, this writes slot 1 as the chaingun once, so a
        // later choice is not overwritten.
        if (Slot1 == 0)
        {
            PlayerPrefs.SetInt("Slot1",1);
            Slot1 = 1;
        }

        

        // While the workshop is open, its frame, currency border and buy button are switched on
        // every frame, along with the stat group picked by Weapons.
        if (MoveWorkShop)
        {
            BorderGeneral.SetActive(true);
            BorderNames.SetActive(true);

            CurrencyBorder.SetActive(true);

            // Once Buy has opened an upgrade panel, the choosers are no longer re-enabled here, so
            // the ones Buy hid stay off.
            if (!UpgradePannel)
            {
                WeaponChooser0.SetActive(true);
                WeaponChooser1.SetActive(true);
                WeaponChooser2.SetActive(true);
                WeaponChooser3.SetActive(true);
                WeaponChooser4.SetActive(true);
                WeaponChooser5.SetActive(true);
            }
            

            BuyButton.SetActive(true);
            BuyButtonBorder.SetActive(true);

            // Exactly one ActivateN gets true, matching Weapons. The label shows the weapon's
            // price until its WeaponBought flag is true, then reads Upgrade Weapon. These prices
            // are display text only and must agree with the amounts Buy checks: 100, 500, 1000,
            // 2500, 5000 and 7000 for indices 0 to 5.
            if (Weapons == 0)
            {
                Activate0(true);
                Activate1(false);
                Activate2(false);
                Activate3(false);
                Activate4(false);
                Activate5(false);

                if (!WeaponBought0)
                {
                    BuyButtonText.text = ("Purchase : -100$");
                }
                else
                {
                    BuyButtonText.text = ("Upgrade Weapon");
                }
            }
            else if (Weapons == 1)
            {
                Activate0(false);
                Activate1(true);
                Activate2(false);
                Activate3(false);
                Activate4(false);
                Activate5(false);

                if (!WeaponBought1)
                {
                    BuyButtonText.text = ("Purchase : -500$");
                }
                else
                {
                    BuyButtonText.text = ("Upgrade Weapon");
                }
            }
            else if (Weapons == 2)
            {
                Activate0(false);
                Activate1(false);
                Activate2(true);
                Activate3(false);
                Activate4(false);
                Activate5(false);

                if (!WeaponBought2)
                {
                    BuyButtonText.text = ("Purchase : -1000$");
                }
                else
                {
                    BuyButtonText.text = ("Upgrade Weapon");
                }
            }
            else if (Weapons == 3)
            {
                Activate0(false);
                Activate1(false);
                Activate2(false);
                Activate3(true);
                Activate4(false);
                Activate5(false);

                if (!WeaponBought3)
                {
                    BuyButtonText.text = ("Purchase : -2500$");
                }
                else
                {
                    BuyButtonText.text = ("Upgrade Weapon");
                }
            }
            else if (Weapons == 4)
            {
                Activate0(false);
                Activate1(false);
                Activate2(false);
                Activate3(false);
                Activate4(true);
                Activate5(false);

                if (!WeaponBought4)
                {
                    BuyButtonText.text = ("Purchase : -5000$");
                }
                else
                {
                    BuyButtonText.text = ("Upgrade Weapon");
                }
            }
            else if (Weapons == 5)
            {
                Activate0(false);
                Activate1(false);
                Activate2(false);
                Activate3(false);
                Activate4(false);
                Activate5(true);

                if (!WeaponBought5)
                {
                    BuyButtonText.text = ("Purchase : -7000$");
                }
                else
                {
                    BuyButtonText.text = ("Upgrade Weapon");
                }
            }
        }
        else
        {
            // Everything is hidden every frame in this branch, so the workshop UI disappears the
            // frame after MoveWorkShop is cleared. The return handlers do not need to hide these
            // objects themselves.
            BorderGeneral.SetActive(false);
            BorderNames.SetActive(false);
            Activate0(false);
            Activate1(false);
            Activate2(false);
            Activate3(false);
            Activate4(false);
            Activate5(false);

            WeaponChooser0.SetActive(false);
            WeaponChooser1.SetActive(false);
            WeaponChooser2.SetActive(false);
            WeaponChooser3.SetActive(false);
            WeaponChooser4.SetActive(false);
            WeaponChooser5.SetActive(false);

            BuyButton.SetActive(false);
            BuyButtonBorder.SetActive(false);
        }

        // Moves at 3 units per second scaled by frame time, for example 0.05 units in a 60 fps
        // frame. The limit is tested before the step, so the door can end up to one step past the
        // marker. Afterwards the flag stays set, but the check fails and nothing moves. Because of
        // the else, up motion wins if both flags are ever true.
        if (MoveDoorsUp && SlidingDoor1.transform.position.y <= SlidingDoor1Up.position.y)
        {
            SlidingDoor1.transform.position += new Vector3(0f, 3 * Time.deltaTime, 0f);
            SlidingDoor2.transform.position += new Vector3(0f, 3 * Time.deltaTime, 0f);
        }
        else if (MoveDoorsDown && SlidingDoor1.transform.position.y >= SlidingDoor1Down.position.y)
        {
            // The downward step mirrors the upward one and stops once SlidingDoor1 drops below the
            // SlidingDoor1Down marker.
            SlidingDoor1.transform.position += new Vector3(0f, -3 * Time.deltaTime, 0f);
            SlidingDoor2.transform.position += new Vector3(0f, -3 * Time.deltaTime, 0f);
        }

        // PurchaseText must carry a UI Text component; without one, the next price assignment
        // throws every frame.
        Text PriceText = PurchaseText.GetComponent<Text>();

        // The tier goes straight into the slider value, so the slider's minimum and maximum in the
        // scene decide how full tiers 0 to 6 look.
        HealthSlider.GetComponent<Slider>().value = HealthValue;

        // Shows the price of the next tier, matching what HealthBuy charges: 50, 150, 300, 600,
        // 1000 and 2000 for tiers 0 to 5. At 6 or more the label reads Maxed. A negative value
        // matches no branch and leaves the previous text.
        if (HealthValue == 0)
        {
            PriceText.text = "purchase - 50";
        }
        else if (HealthValue == 1)
        {
            PriceText.text = "purchase - 150";
        }
        else if (HealthValue == 2)
        {
            PriceText.text = "purchase - 300";
        }
        else if (HealthValue == 3)
        {
            PriceText.text = "purchase - 600";
        }
        else if (HealthValue == 4)
        {
            PriceText.text = "purchase - 1000";
        }
        else if (HealthValue == 5)
        {
            PriceText.text = "purchase - 2000";
        }
        else if (HealthValue >= 6)
        {
            PriceText.text = "Maxed";
        }

        // The ammo row repeats the health logic with AmmoValue, PurchaseText2 and HealthSlider2.
        Text PriceText2 = PurchaseText2.GetComponent<Text>();

        HealthSlider2.GetComponent<Slider>().value = AmmoValue;

        // The price ladder is identical to health and to the amounts AmmoBuy charges. For example,
        // AmmoValue 4 shows purchase - 1000.
        if (AmmoValue == 0)
        {
            PriceText2.text = "purchase - 50";
        }
        else if (AmmoValue == 1)
        {
            PriceText2.text = "purchase - 150";
        }
        else if (AmmoValue == 2)
        {
            PriceText2.text = "purchase - 300";
        }
        else if (AmmoValue == 3)
        {
            PriceText2.text = "purchase - 600";
        }
        else if (AmmoValue == 4)
        {
            PriceText2.text = "purchase - 1000";
        }
        else if (AmmoValue == 5)
        {
            PriceText2.text = "purchase - 2000";
        }
        else if (AmmoValue >= 6)
        {
            PriceText2.text = "Maxed";
        }
    }

    /// <summary>
    /// Buys the next health tier if Currency covers its price. The tier order is the same one
    /// Update prints. The if/else chain lets one call buy at most one tier. Example: HealthValue 2
    /// with Currency 350 takes the 300 branch, leaving tier 3 and 50 currency; the next call needs
    /// 600 and plays Cancel.
    /// </summary>
    public void HealthBuy()
    {
        if (HealthValue == 0 && Currency >= 50)
        {
            HealthValue += 1;
            Currency -= 50;
            Cash.Play();

            // The tier is saved at once under HealthValue. Currency stays in memory until a level
            // or exit method writes ExtraCash.
            PlayerPrefs.SetInt("HealthValue", HealthValue);
        }
        else if (HealthValue == 1 && Currency >= 150)
        {
            HealthValue += 1;
            Currency -= 150;
            Cash.Play();

            PlayerPrefs.SetInt("HealthValue", HealthValue);
        }
        else if (HealthValue == 2 && Currency >= 300)
        {
            HealthValue += 1;
            Currency -= 300;
            Cash.Play();

            PlayerPrefs.SetInt("HealthValue", HealthValue);
        }
        else if (HealthValue == 3 && Currency >= 600)
        {
            HealthValue += 1;
            Currency -= 600;
            Cash.Play();

            PlayerPrefs.SetInt("HealthValue", HealthValue);
        }
        else if (HealthValue == 4 && Currency >= 1000)
        {
            HealthValue += 1;
            Currency -= 1000;
            Cash.Play();

            PlayerPrefs.SetInt("HealthValue", HealthValue);
        }
        else if (HealthValue == 5 && Currency >= 2000)
        {
            HealthValue += 1;
            Currency -= 2000;
            Cash.Play();

            PlayerPrefs.SetInt("HealthValue", HealthValue);
        }
        else
        {
            Cancel.Play();
        }
    }

    /// <summary>
    /// Same prices and rules as HealthBuy, applied to AmmoValue and saved under the AmmoValue key
    /// after every purchase. Example: AmmoValue 0 with Currency 40 fails the 50 check and plays
    /// Cancel; with 60 it reaches tier 1 and leaves 10.
    /// </summary>
    public void AmmoBuy()
    {
        if (AmmoValue == 0 && Currency >= 50)
        {
            AmmoValue += 1;
            Currency -= 50;
            Cash.Play();

            PlayerPrefs.SetInt("AmmoValue", AmmoValue);
        }
        else if (AmmoValue == 1 && Currency >= 150)
        {
            AmmoValue += 1;
            Currency -= 150;
            Cash.Play();

            PlayerPrefs.SetInt("AmmoValue", AmmoValue);
        }
        else if (AmmoValue == 2 && Currency >= 300)
        {
            AmmoValue += 1;
            Currency -= 300;
            Cash.Play();

            PlayerPrefs.SetInt("AmmoValue", AmmoValue);
        }
        else if (AmmoValue == 3 && Currency >= 600)
        {
            AmmoValue += 1;
            Currency -= 600;
            Cash.Play();

            PlayerPrefs.SetInt("AmmoValue", AmmoValue);
        }
        else if (AmmoValue == 4 && Currency >= 1000)
        {
            AmmoValue += 1;
            Currency -= 1000;
            Cash.Play();

            PlayerPrefs.SetInt("AmmoValue", AmmoValue);
        }
        else if (AmmoValue == 5 && Currency >= 2000)
        {
            AmmoValue += 1;
            Currency -= 2000;
            Cash.Play();

            PlayerPrefs.SetInt("AmmoValue", AmmoValue);
        }
        else
        {
            Cancel.Play();
        }
    }

    /// <summary>
    /// Opens the workshop. It hides the lobby's three entries, enables the currency, choosers and
    /// slot controls, and sets MoveWorkShop so Update shows the selected weapon's stats and buy
    /// button from the next frame. The Lobby return button appears half a second later through
    /// DelayWorkShop.
    /// </summary>
    public void WorkShopButton()
    {
        MoveWorkShop = true;

        LevelBorder.SetActive(false);
        LevelButtonObj.SetActive(false);

        WorkShop.SetActive(false);
        WorkShopBorder.SetActive(false);

        Upgrades.SetActive(false);
        UpgradesBorder.SetActive(false);

        MoveLobby = false;
        MoveUpgrades = false;

        CurrencyText.enabled = true;

        // Choosers are shown directly here too. Update only repeats this while UpgradePannel is
        // false, so this call is what shows them whatever that flag holds.
        WeaponChooser0.SetActive(true);
        WeaponChooser1.SetActive(true);
        WeaponChooser2.SetActive(true);
        WeaponChooser3.SetActive(true);
        WeaponChooser4.SetActive(true);
        WeaponChooser5.SetActive(true);

        Slot1Border.SetActive(true);
        Slot1Text.enabled = true;
        Slot1Button.SetActive(true);

        Slot2Border.SetActive(true);
        Slot2Text.enabled = true;
        Slot2Button.SetActive(true);

        Bleep.Play();

        StartCoroutine(DelayWorkShop());
    }

    /// <summary>
    /// Returns from the workshop. Clearing MoveWorkShop lets Update's else branch hide the stats,
    /// choosers and buy button. This method hides the upgrade panels and slot controls itself, and
    /// DelayLobby restores the lobby's three entries after half a second.
    /// </summary>
    public void LobbyButton()
    {
        MoveLobby = true;

        LevelBorder.SetActive(false);
        LevelButtonObj.SetActive(false);

        Lobby.SetActive(false);
        LobbyBorder.SetActive(false);

        MoveWorkShop = false;
        MoveUpgrades = false;

        CurrencyText.enabled = false;
        // Update does not touch the weapon upgrade panels, so all six are closed here when leaving
        // the workshop.
        ChainGunManager.ChainGunPannel.SetActive(false);
        FlameThrowerManager.FlameThrowerPannel.SetActive(false);
        RocketLauncherManager.RocketLauncherPannel.SetActive(false);
        TeslaGunUpgradeManager.TeslaGunPannel.SetActive(false);
        DoubleBarrelUpgradeManager.DoubleBarrelPannel.SetActive(false);
        MiniGunUpgradeManager.MiniGunPannel.SetActive(false);

        Slot1Border.SetActive(false);
        Slot1Text.enabled = false;
        Slot1Button.SetActive(false);

        Slot2Border.SetActive(false);
        Slot2Text.enabled = false;
        Slot2Button.SetActive(false);

        CurrencyBorder.SetActive(false);

        Bleep.Play();

        StartCoroutine(DelayLobby());
    }

    /// <summary>
    /// Returns from the upgrades screen. It hides both the health and ammo rows and the currency
    /// display, then restores the lobby's entries through DelayLobby.
    /// </summary>
    public void LobbyButton2()
    {
        MoveLobby = true;
        MoveUpgrades = false;
        MoveWorkShop = false;

        Lobby2.SetActive(false);
        Lobby2Border.SetActive(false);

        Text1.SetActive(false);
        border1.SetActive(false);
        rawImage.SetActive(false);
        HealthSlider.SetActive(false);
        PurchaseText.SetActive(false);
        border2.SetActive(false);
        Button.SetActive(false);

        CurrencyBorder.SetActive(false);
        CurrencyText.enabled = false;

        Text2.SetActive(false);
        borderU2.SetActive(false);
        rawImage2.SetActive(false);
        HealthSlider2.SetActive(false);
        PurchaseText2.SetActive(false);
        borderU2.SetActive(false);
        Button2.SetActive(false);
        border3.SetActive(false);

        StartCoroutine(DelayLobby());

        Bleep.Play();
    }

    /// <summary>
    /// Opens level selection. It starts the doors moving up, hides the other navigation and the
    /// currency, and swaps the level and close button pairs. It then shows all twenty level buttons
    /// and, for each level N not yet complete, Panel N+1.
    /// </summary>
    public void LevelButton()
    {
        MoveDoorsUp = true;
        MoveDoorsDown = false;

        Lobby.SetActive(false);
        LobbyBorder.SetActive(false);

        MoveWorkShop = false;

        CurrencyText.enabled = false;

        UpgradesBorder.SetActive(false);
        Upgrades.SetActive(false);

        WorkShop.SetActive(false);
        WorkShopBorder.SetActive(false);

        MoveLobby = false;

        LevelBorder.SetActive(false);
        LevelButtonObj.SetActive(false);

        CloseLevelBorder.SetActive(true);
        CloseLevelButtonObj.SetActive(true);

        Level1.SetActive(true);
        Level1Border.SetActive(true);

        Level2.SetActive(true);
        Level2Border.SetActive(true);

        Level3.SetActive(true);
        Level3Border.SetActive(true);

        Level4.SetActive(true);
        Level4Border.SetActive(true);

        Level5.SetActive(true);
        Level5Border.SetActive(true);

        Level6.SetActive(true);
        Level6Border.SetActive(true);

        Level7.SetActive(true);
        Level7Border.SetActive(true);

        Level8.SetActive(true);
        Level8Border.SetActive(true);

        Level9.SetActive(true);
        Level9Border.SetActive(true);

        Level10.SetActive(true);
        Level10Border.SetActive(true);

        Level11.SetActive(true);
        Level11Border.SetActive(true);

        Level12.SetActive(true);
        Level12Border.SetActive(true);

        Level13.SetActive(true);
        Level13Border.SetActive(true);

        Level14.SetActive(true);
        Level14Border.SetActive(true);

        Level15.SetActive(true);
        Level15Border.SetActive(true);

        Level16.SetActive(true);
        Level16Border.SetActive(true);

        Level17.SetActive(true);
        Level17Border.SetActive(true);

        Level18.SetActive(true);
        Level18Border.SetActive(true);

        Level19.SetActive(true);
        Level19Border.SetActive(true);

        Level20.SetActive(true);
        Level20Border.SetActive(true);

        // Example: with only Level1Complete and Level2Complete loaded, Panel2 and Panel3 stay
        // hidden and Panel4 to Panel20 are shown. That matches level2 and level3 loading while
        // level4 onward play Cancel.
        if (!Level1Complete)
        {
            Panel2.SetActive(true);
        }

        if (!Level2Complete)
        {
            Panel3.SetActive(true);
        }

        if (!Level3Complete)
        {
            Panel4.SetActive(true);
        }

        if (!Level4Complete)
        {
            Panel5.SetActive(true);
        }

        if (!Level5Complete)
        {
            Panel6.SetActive(true);
        }

        if (!Level6Complete)
        {
            Panel7.SetActive(true);
        }

        if (!Level7Complete)
        {
            Panel8.SetActive(true);
        }

        if (!Level8Complete)
        {
            Panel9.SetActive(true);
        }

        if (!Level9Complete)
        {
            Panel10.SetActive(true);
        }

        if (!Level10Complete)
        {
            Panel11.SetActive(true);
        }

        if (!Level11Complete)
        {
            Panel12.SetActive(true);
        }

        if (!Level12Complete)
        {
            Panel13.SetActive(true);
        }

        if (!Level13Complete)
        {
            Panel14.SetActive(true);
        }

        if (!Level14Complete)
        {
            Panel15.SetActive(true);
        }

        if (!Level15Complete)
        {
            Panel16.SetActive(true);
        }

        if (!Level16Complete)
        {
            Panel17.SetActive(true);
        }

        if (!Level17Complete)
        {
            Panel18.SetActive(true);
        }

        if (!Level18Complete)
        {
            Panel19.SetActive(true);
        }

        // The last panel covered is Panel20, tied to level 19. Level 20's own flag decides no
        // panel here.
        if (!Level19Complete)
        {
            Panel20.SetActive(true);
        }

        Bleep.Play();
    }

    /// <summary>
    /// Reverses LevelButton. The doors move back down, the lobby's three entries return at once
    /// with no delay coroutine, and every level button and panel is hidden whatever the completion
    /// flags hold.
    /// </summary>
    public void CloseLevelButton()
    {
        MoveDoorsUp = false;
        MoveDoorsDown = true;

        WorkShop.SetActive(true);
        WorkShopBorder.SetActive(true);

        LevelBorder.SetActive(true);
        LevelButtonObj.SetActive(true);

        CloseLevelBorder.SetActive(false);
        CloseLevelButtonObj.SetActive(false);

        Upgrades.SetActive(true);
        UpgradesBorder.SetActive(true);

        Level1.SetActive(false);
        Level1Border.SetActive(false);

        Level2.SetActive(false);
        Level2Border.SetActive(false);

        Level3.SetActive(false);
        Level3Border.SetActive(false);

        Level4.SetActive(false);
        Level4Border.SetActive(false);

        Level5.SetActive(false);
        Level5Border.SetActive(false);

        Level6.SetActive(false);
        Level6Border.SetActive(false);

        Level7.SetActive(false);
        Level7Border.SetActive(false);

        Level8.SetActive(false);
        Level8Border.SetActive(false);

        Level9.SetActive(false);
        Level9Border.SetActive(false);

        Level10.SetActive(false);
        Level10Border.SetActive(false);

        Level11.SetActive(false);
        Level11Border.SetActive(false);

        Level12.SetActive(false);
        Level12Border.SetActive(false);

        Level13.SetActive(false);
        Level13Border.SetActive(false);

        Level14.SetActive(false);
        Level14Border.SetActive(false);

        Level15.SetActive(false);
        Level15Border.SetActive(false);

        Level16.SetActive(false);
        Level16Border.SetActive(false);

        Level17.SetActive(false);
        Level17Border.SetActive(false);

        Level18.SetActive(false);
        Level18Border.SetActive(false);

        Level19.SetActive(false);
        Level19Border.SetActive(false);

        Level20.SetActive(false);
        Level20Border.SetActive(false);

        Bleep.Play();

        Panel2.SetActive(false);
        Panel3.SetActive(false);
        Panel4.SetActive(false);
        Panel5.SetActive(false);
        Panel6.SetActive(false);
        Panel7.SetActive(false);
        Panel8.SetActive(false);
        Panel9.SetActive(false);
        Panel10.SetActive(false);
        Panel11.SetActive(false);
        Panel12.SetActive(false);
        Panel13.SetActive(false);
        Panel14.SetActive(false);
        Panel15.SetActive(false);
        Panel16.SetActive(false);
        Panel17.SetActive(false);
        Panel18.SetActive(false);
        Panel19.SetActive(false);
        Panel20.SetActive(false);
    }

    /// <summary>
    /// Opens the upgrades screen with the health and ammo rows and the currency display. Update
    /// keeps their slider values and price labels current. DelayUpgrades shows the Lobby2 return
    /// button half a second later.
    /// </summary>
    public void UpgradesButton()
    {
        MoveUpgrades = true;
        MoveWorkShop = false;
        MoveLobby = false;

        LevelBorder.SetActive(false);
        LevelButtonObj.SetActive(false);

        WorkShop.SetActive(false);
        WorkShopBorder.SetActive(false);

        UpgradesBorder.SetActive(false);
        Upgrades.SetActive(false);

        Text1.SetActive(true);
        border1.SetActive(true);
        rawImage.SetActive(true);
        HealthSlider.SetActive(true);
        PurchaseText.SetActive(true);
        border2.SetActive(true);
        Button.SetActive(true);

        CurrencyText.enabled = true;

        Text2.SetActive(true);
        borderU2.SetActive(true);
        rawImage2.SetActive(true);
        HealthSlider2.SetActive(true);
        PurchaseText2.SetActive(true);
        borderU2.SetActive(true);
        Button2.SetActive(true);

        CurrencyText.enabled = true;
        CurrencyBorder.SetActive(true);

        border3.SetActive(true);

        StartCoroutine(DelayUpgrades());

        Bleep.Play();
    }

    /// <summary>
    /// Waits 0.5 seconds of scaled time, which is why Awake and Start reset Time.timeScale to 1,
    /// then shows the workshop's return button.
    /// </summary>
    IEnumerator DelayWorkShop()
    {
        yield return new WaitForSeconds(.5f);

        Lobby.SetActive(true);
        LobbyBorder.SetActive(true);
    }

    /// <summary>
    /// Same half-second delay as DelayWorkShop, revealing the upgrades screen's return button.
    /// </summary>
    IEnumerator DelayUpgrades()
    {
        yield return new WaitForSeconds(.5f);

        Lobby2.SetActive(true);
        Lobby2Border.SetActive(true);
    }

    /// <summary>
    /// After the same delay, shows the three lobby entries and their borders. Both LobbyButton and
    /// LobbyButton2 start this coroutine.
    /// </summary>
    IEnumerator DelayLobby()
    {
        yield return new WaitForSeconds(.5f);

        WorkShop.SetActive(true);
        WorkShopBorder.SetActive(true);

        Upgrades.SetActive(true);
        UpgradesBorder.SetActive(true);

        LevelBorder.SetActive(true);
        LevelButtonObj.SetActive(true);
    }

    /// <summary>
    /// Shows or hides, as one unit, the ten objects that make up weapon 0's stat display. Update
    /// calls all six ActivateN methods each frame, passing true only to the one matching Weapons,
    /// so at most one group stays visible.
    /// </summary>
    void Activate0(bool Toggler)
    {
        if (Toggler)
        {
            Name0.SetActive(true);
            Damage0.SetActive(true);
            DamageBar0.SetActive(true);
            FireRate0.SetActive(true);
            FireRateBar0.SetActive(true);
            MultiShot0.SetActive(true);
            MultiShotBar0.SetActive(true);
            DamageOverTime0.SetActive(true);
            DamageOverTimeBar0.SetActive(true);
            WeaponObject0.SetActive(true);
        }
        else
        {
            Name0.SetActive(false);
            Damage0.SetActive(false);
            DamageBar0.SetActive(false);
            FireRate0.SetActive(false);
            FireRateBar0.SetActive(false);
            MultiShot0.SetActive(false);
            MultiShotBar0.SetActive(false);
            DamageOverTime0.SetActive(false);
            DamageOverTimeBar0.SetActive(false);
            WeaponObject0.SetActive(false);
        }
    }

    /// <summary>
    /// Same toggle for weapon 1's ten display objects.
    /// </summary>
    void Activate1(bool Toggler)
    {
        if (Toggler)
        {
            Name1.SetActive(true);
            Damage1.SetActive(true);
            DamageBar1.SetActive(true);
            FireRate1.SetActive(true);
            FireRateBar1.SetActive(true);
            MultiShot1.SetActive(true);
            MultiShotBar1.SetActive(true);
            DamageOverTime1.SetActive(true);
            DamageOverTimeBar1.SetActive(true);
            WeaponObject1.SetActive(true);
        }
        else
        {
            Name1.SetActive(false);
            Damage1.SetActive(false);
            DamageBar1.SetActive(false);
            FireRate1.SetActive(false);
            FireRateBar1.SetActive(false);
            MultiShot1.SetActive(false);
            MultiShotBar1.SetActive(false);
            DamageOverTime1.SetActive(false);
            DamageOverTimeBar1.SetActive(false);
            WeaponObject1.SetActive(false);
        }
    }

    /// <summary>
    /// Same toggle for weapon 2's group, called from Update and with false from its else branch.
    /// </summary>
    void Activate2(bool Toggler)
    {
        if (Toggler)
        {
            Name2.SetActive(true);
            Damage2.SetActive(true);
            DamageBar2.SetActive(true);
            FireRate2.SetActive(true);
            FireRateBar2.SetActive(true);
            MultiShot2.SetActive(true);
            MultiShotBar2.SetActive(true);
            DamageOverTime2.SetActive(true);
            DamageOverTimeBar2.SetActive(true);
            WeaponObject2.SetActive(true);
        }
        else
        {
            Name2.SetActive(false);
            Damage2.SetActive(false);
            DamageBar2.SetActive(false);
            FireRate2.SetActive(false);
            FireRateBar2.SetActive(false);
            MultiShot2.SetActive(false);
            MultiShotBar2.SetActive(false);
            DamageOverTime2.SetActive(false);
            DamageOverTimeBar2.SetActive(false);
            WeaponObject2.SetActive(false);
        }
    }

    /// <summary>
    /// Same toggle for weapon 3's ten display objects.
    /// </summary>
    void Activate3(bool Toggler)
    {
        if (Toggler)
        {
            Name3.SetActive(true);
            Damage3.SetActive(true);
            DamageBar3.SetActive(true);
            FireRate3.SetActive(true);
            FireRateBar3.SetActive(true);
            MultiShot3.SetActive(true);
            MultiShotBar3.SetActive(true);
            DamageOverTime3.SetActive(true);
            DamageOverTimeBar3.SetActive(true);
            WeaponObject3.SetActive(true);
        }
        else
        {
            Name3.SetActive(false);
            Damage3.SetActive(false);
            DamageBar3.SetActive(false);
            FireRate3.SetActive(false);
            FireRateBar3.SetActive(false);
            MultiShot3.SetActive(false);
            MultiShotBar3.SetActive(false);
            DamageOverTime3.SetActive(false);
            DamageOverTimeBar3.SetActive(false);
            WeaponObject3.SetActive(false);
        }
    }

    /// <summary>
    /// Same toggle for weapon 4's ten display objects.
    /// </summary>
    void Activate4(bool Toggler)
    {
        if (Toggler)
        {
            Name4.SetActive(true);
            Damage4.SetActive(true);
            DamageBar4.SetActive(true);
            FireRate4.SetActive(true);
            FireRateBar4.SetActive(true);
            MultiShot4.SetActive(true);
            MultiShotBar4.SetActive(true);
            DamageOverTime4.SetActive(true);
            DamageOverTimeBar4.SetActive(true);
            WeaponObject4.SetActive(true);
        }
        else
        {
            Name4.SetActive(false);
            Damage4.SetActive(false);
            DamageBar4.SetActive(false);
            FireRate4.SetActive(false);
            FireRateBar4.SetActive(false);
            MultiShot4.SetActive(false);
            MultiShotBar4.SetActive(false);
            DamageOverTime4.SetActive(false);
            DamageOverTimeBar4.SetActive(false);
            WeaponObject4.SetActive(false);
        }
    }

    /// <summary>
    /// Same toggle for weapon 5, the last index Update handles.
    /// </summary>
    void Activate5(bool Toggler)
    {
        if (Toggler)
        {
            Name5.SetActive(true);
            Damage5.SetActive(true);
            DamageBar5.SetActive(true);
            FireRate5.SetActive(true);
            FireRateBar5.SetActive(true);
            MultiShot5.SetActive(true);
            MultiShotBar5.SetActive(true);
            DamageOverTime5.SetActive(true);
            DamageOverTimeBar5.SetActive(true);
            WeaponObject5.SetActive(true);
        }
        else
        {
            Name5.SetActive(false);
            Damage5.SetActive(false);
            DamageBar5.SetActive(false);
            FireRate5.SetActive(false);
            FireRateBar5.SetActive(false);
            MultiShot5.SetActive(false);
            MultiShotBar5.SetActive(false);
            DamageOverTime5.SetActive(false);
            DamageOverTimeBar5.SetActive(false);
            WeaponObject5.SetActive(false);
        }
    }

    /// <summary>
    /// Selection handlers. Each only sets Weapons to its index, from 0 for the chaingun through 5
    /// for the minigun, and plays Bleep. Update applies the visual change on the next frame, and
    /// Buy and the slot methods read the new index.
    /// </summary>
    public void ChooseChainGun()
    {
        Weapons = 0;
        Bleep.Play();
    }

    public void ChooseFlameThrower()
    {
        Weapons = 1;
        Bleep.Play();
    }

    public void ChooseRocketLauncher()
    {
        Weapons = 2;
        Bleep.Play();
    }

    public void ChooseTeslaGun()
    {
        Weapons = 3;
        Bleep.Play();
    }

    public void ChooseDoubleBarrelShotgun()
    {
        Weapons = 4;
        Bleep.Play();
    }

    public void ChoosMiniGun()
    {
        Weapons = 5;
        Bleep.Play();
    }

    /// <summary>
    /// Handles the buy button for the weapon in Weapons. If the weapon is not owned and affordable,
    /// it buys it; if not owned and unaffordable, it plays Cancel; once owned, it opens the
    /// weapon's upgrade panel. The blocks are separate ifs, so a purchase falls straight through to
    /// the panel block in the same call. Example: Weapons 2, Currency 1200, not owned: pays 1000
    /// leaving 200, plays Cash, then hides the choosers, opens the rocket launcher panel and plays
    /// Bleep.
    /// </summary>
    public void Buy()
    {
        if (Weapons == 0 && !WeaponBought0 && Currency >= 100)
        {
            WeaponBought0 = true;
            Currency -= 100;
            Cash.Play();
        }
        else if (Weapons == 0 && !WeaponBought0)
        {
            Cancel.Play();
        }

        // The choosers are hidden and UpgradePannel is set so that Update does not switch them
        // back on the next frame.
        if (WeaponBought0 && Weapons == 0)
        {
            UpgradePannel = true;
            WeaponChooser0.SetActive(false);
            WeaponChooser1.SetActive(false);
            WeaponChooser2.SetActive(false);
            WeaponChooser3.SetActive(false);
            WeaponChooser4.SetActive(false);
            WeaponChooser5.SetActive(false);
            ChainGunManager.ChainGunPannel.SetActive(true);
            Bleep.Play();
        }


        // Only the block pair matching Weapons acts, since each test includes the index. The
        // flamethrower costs 500, the amount Update's label shows.
        if (Weapons == 1 && !WeaponBought1 && Currency >= 500)
        {
            WeaponBought1 = true;
            Currency -= 500;
            Cash.Play();
        }
        else if (Weapons == 1 && !WeaponBought1)
        {
            Cancel.Play();
        }

        if (WeaponBought1 && Weapons == 1)
        {
            UpgradePannel = true;
            WeaponChooser0.SetActive(false);
            WeaponChooser1.SetActive(false);
            WeaponChooser2.SetActive(false);
            WeaponChooser3.SetActive(false);
            WeaponChooser4.SetActive(false);
            WeaponChooser5.SetActive(false);
            FlameThrowerManager.FlameThrowerPannel.SetActive(true);
            Bleep.Play();
        }

        if (Weapons == 2 && !WeaponBought2 && Currency >= 1000)
        {
            WeaponBought2 = true;
            Currency -= 1000;
            Cash.Play();
        }
        else if (Weapons == 2 && !WeaponBought2)
        {
            Cancel.Play();
        }

        if (WeaponBought2 && Weapons == 2)
        {
            UpgradePannel = true;
            WeaponChooser0.SetActive(false);
            WeaponChooser1.SetActive(false);
            WeaponChooser2.SetActive(false);
            WeaponChooser3.SetActive(false);
            WeaponChooser4.SetActive(false);
            WeaponChooser5.SetActive(false);
            RocketLauncherManager.RocketLauncherPannel.SetActive(true);
            Bleep.Play();
        }

        // The tesla gun costs 2500; a failed purchase leaves Currency and ownership unchanged.
        if (Weapons == 3 && !WeaponBought3 && Currency >= 2500)
        {
            WeaponBought3 = true;
            Currency -= 2500;
            Cash.Play();
        }
        else if (Weapons == 3 && !WeaponBought3)
        {
            Cancel.Play();
        }

        if (WeaponBought3 && Weapons == 3)
        {
            UpgradePannel = true;
            WeaponChooser0.SetActive(false);
            WeaponChooser1.SetActive(false);
            WeaponChooser2.SetActive(false);
            WeaponChooser3.SetActive(false);
            WeaponChooser4.SetActive(false);
            WeaponChooser5.SetActive(false);
            TeslaGunUpgradeManager.TeslaGunPannel.SetActive(true);
            Bleep.Play();
        }

        if (Weapons == 4 && !WeaponBought4 && Currency >= 5000)
        {
            WeaponBought4 = true;
            Currency -= 5000;
            Cash.Play();
        }
        else if (Weapons == 4 && !WeaponBought4)
        {
            Cancel.Play();
        }

        if (WeaponBought4 && Weapons == 4)
        {
            UpgradePannel = true;
            WeaponChooser0.SetActive(false);
            WeaponChooser1.SetActive(false);
            WeaponChooser2.SetActive(false);
            WeaponChooser3.SetActive(false);
            WeaponChooser4.SetActive(false);
            WeaponChooser5.SetActive(false);
            DoubleBarrelUpgradeManager.DoubleBarrelPannel.SetActive(true);
            Bleep.Play();
        }

        // The minigun costs 7000. Ownership bought here stays in memory until a level or exit
        // method writes WeaponBought5.
        if (Weapons == 5 && !WeaponBought5 && Currency >= 7000)
        {
            WeaponBought5 = true;
            Currency -= 7000;
            Cash.Play();
        }
        else if (Weapons == 5 && !WeaponBought5)
        {
            Cancel.Play();
        }

        if (WeaponBought5 && Weapons == 5)
        {
            UpgradePannel = true;
            WeaponChooser0.SetActive(false);
            WeaponChooser1.SetActive(false);
            WeaponChooser2.SetActive(false);
            WeaponChooser3.SetActive(false);
            WeaponChooser4.SetActive(false);
            WeaponChooser5.SetActive(false);
            MiniGunUpgradeManager.MiniGunPannel.SetActive(true);
            Bleep.Play();
        }
    }



    /// <summary>
    /// Saves everything the level scene and the next hub visit need, then loads the Level scene. It
    /// has no completion gate, so it always loads. Difficulty comes from LevelDifficulty1, and
    /// unlike level2 to level20 this method also writes HealthValue.
    /// </summary>
    public void level1()
    {
        // Only true flags are written. A weapon never bought keeps whatever its key already holds,
        // which is 0 if the key was never set.
        if (WeaponBought0)
        {
            PlayerPrefs.SetInt("WeaponBought0", 1);
        }

        if (WeaponBought1)
        {
            PlayerPrefs.SetInt("WeaponBought1", 1);
        }

        if (WeaponBought2)
        {
            PlayerPrefs.SetInt("WeaponBought2", 1);
        }

        if (WeaponBought3)
        {
            PlayerPrefs.SetInt("WeaponBought3", 1);
        }

        if (WeaponBought4)
        {
            PlayerPrefs.SetInt("WeaponBought4", 1);
        }

        if (WeaponBought5)
        {
            PlayerPrefs.SetInt("WeaponBought5", 1);
        }

        // Perm values are copied from the upgrade objects, where upgrades bought in this scene
        // have changed them. Start loaded the same keys.
        PlayerPrefs.SetInt("ChainDamage", ChainGunManager.ChainPermDamage);
        PlayerPrefs.SetInt("ChainFireRate", ChainGunManager.ChainPermFireRate);
        PlayerPrefs.SetInt("ChainMultiShot", ChainGunManager.ChainPermMultiShot);

        PlayerPrefs.SetInt("FlameDamage", FlameThrowerManager.FlamePermDamage);
        PlayerPrefs.SetInt("FlameFireRate", FlameThrowerManager.FlamePermFireRate);

        PlayerPrefs.SetInt("RocketDamage", RocketLauncherManager.RocketPermDamage);
        PlayerPrefs.SetInt("RocketFireRate", RocketLauncherManager.RocketPermFireRate);
        PlayerPrefs.SetInt("RocketMultiShot", RocketLauncherManager.RocketPermMultiShot);

        PlayerPrefs.SetInt("TeslaDamage", TeslaGunUpgradeManager.TeslaPermDamage);
        PlayerPrefs.SetInt("TeslaFireRate", TeslaGunUpgradeManager.TeslaPermFireRate);

        PlayerPrefs.SetInt("DoubleDamage", DoubleBarrelUpgradeManager.DoublePermDamage);
        PlayerPrefs.SetInt("DoubleFireRate", DoubleBarrelUpgradeManager.DoublePermFireRate);
        PlayerPrefs.SetInt("DoubleMultiShot", DoubleBarrelUpgradeManager.DoublePermMultiShot);

        PlayerPrefs.SetInt("MiniDamage", MiniGunUpgradeManager.MiniPermDamage);
        PlayerPrefs.SetInt("MiniFireRate", MiniGunUpgradeManager.MiniPermFireRate);
        PlayerPrefs.SetInt("MiniMultiShot", MiniGunUpgradeManager.MiniPermMultiShot);

        // Every level button loads the same Level scene, so the Difficulty key is what tells them
        // apart.
        PlayerPrefs.SetInt("Difficulty", LevelDifficulty1);
        PlayerPrefs.SetInt("ExtraCash", Currency);
        PlayerPrefs.SetInt("HealthValue", HealthValue);


        Bleep.Play();

        // LoadScene replaces this scene, so only what was written to PlayerPrefs above carries
        // over, including the Currency stored as ExtraCash.
        SceneManager.LoadScene("Level");
    }

    /// <summary>
    /// Loads only once level 1 is complete; otherwise it plays Cancel and changes nothing. It saves
    /// the same weapon, upgrade and currency data as level1, with Difficulty fixed at 2.
    /// </summary>
    public void level2()
    {

        if (Level1Complete)
        {
            if (WeaponBought0)
            {
                PlayerPrefs.SetInt("WeaponBought0", 1);
            }

            if (WeaponBought1)
            {
                PlayerPrefs.SetInt("WeaponBought1", 1);
            }

            if (WeaponBought2)
            {
                PlayerPrefs.SetInt("WeaponBought2", 1);
            }

            if (WeaponBought3)
            {
                PlayerPrefs.SetInt("WeaponBought3", 1);
            }

            if (WeaponBought4)
            {
                PlayerPrefs.SetInt("WeaponBought4", 1);
            }

            if (WeaponBought5)
            {
                PlayerPrefs.SetInt("WeaponBought5", 1);
            }

            // The six weapons' Perm values are written here just as in level1, so upgrades bought
            // this visit reach the Level scene.
            PlayerPrefs.SetInt("ChainDamage", ChainGunManager.ChainPermDamage);
            PlayerPrefs.SetInt("ChainFireRate", ChainGunManager.ChainPermFireRate);
            PlayerPrefs.SetInt("ChainMultiShot", ChainGunManager.ChainPermMultiShot);

            PlayerPrefs.SetInt("FlameDamage", FlameThrowerManager.FlamePermDamage);
            PlayerPrefs.SetInt("FlameFireRate", FlameThrowerManager.FlamePermFireRate);

            PlayerPrefs.SetInt("RocketDamage", RocketLauncherManager.RocketPermDamage);
            PlayerPrefs.SetInt("RocketFireRate", RocketLauncherManager.RocketPermFireRate);
            PlayerPrefs.SetInt("RocketMultiShot", RocketLauncherManager.RocketPermMultiShot);

            PlayerPrefs.SetInt("TeslaDamage", TeslaGunUpgradeManager.TeslaPermDamage);
            PlayerPrefs.SetInt("TeslaFireRate", TeslaGunUpgradeManager.TeslaPermFireRate);

            PlayerPrefs.SetInt("DoubleDamage", DoubleBarrelUpgradeManager.DoublePermDamage);
            PlayerPrefs.SetInt("DoubleFireRate", DoubleBarrelUpgradeManager.DoublePermFireRate);
            PlayerPrefs.SetInt("DoubleMultiShot", DoubleBarrelUpgradeManager.DoublePermMultiShot);

            PlayerPrefs.SetInt("MiniDamage", MiniGunUpgradeManager.MiniPermDamage);
            PlayerPrefs.SetInt("MiniFireRate", MiniGunUpgradeManager.MiniPermFireRate);
            PlayerPrefs.SetInt("MiniMultiShot", MiniGunUpgradeManager.MiniPermMultiShot);

            // The level number is written directly rather than from LevelDifficulty1.
            PlayerPrefs.SetInt("Difficulty", 2);
            PlayerPrefs.SetInt("ExtraCash", Currency);

            Bleep.Play();
            SceneManager.LoadScene("Level");
        }
        else
        {
            // A locked level gives only the Cancel sound. No state changes, so the player can keep
            // using the hub.
            Cancel.Play();
        }
    }

    /// <summary>
    /// Same as level2, gated on Level2Complete.
    /// </summary>
    public void level3()
    {
        if (Level2Complete)
        {
            if (WeaponBought0)
            {
                PlayerPrefs.SetInt("WeaponBought0", 1);
            }

            if (WeaponBought1)
            {
                PlayerPrefs.SetInt("WeaponBought1", 1);
            }

            if (WeaponBought2)
            {
                PlayerPrefs.SetInt("WeaponBought2", 1);
            }

            if (WeaponBought3)
            {
                PlayerPrefs.SetInt("WeaponBought3", 1);
            }

            if (WeaponBought4)
            {
                PlayerPrefs.SetInt("WeaponBought4", 1);
            }

            if (WeaponBought5)
            {
                PlayerPrefs.SetInt("WeaponBought5", 1);
            }

            PlayerPrefs.SetInt("ChainDamage", ChainGunManager.ChainPermDamage);
            PlayerPrefs.SetInt("ChainFireRate", ChainGunManager.ChainPermFireRate);
            PlayerPrefs.SetInt("ChainMultiShot", ChainGunManager.ChainPermMultiShot);

            PlayerPrefs.SetInt("FlameDamage", FlameThrowerManager.FlamePermDamage);
            PlayerPrefs.SetInt("FlameFireRate", FlameThrowerManager.FlamePermFireRate);

            PlayerPrefs.SetInt("RocketDamage", RocketLauncherManager.RocketPermDamage);
            PlayerPrefs.SetInt("RocketFireRate", RocketLauncherManager.RocketPermFireRate);
            PlayerPrefs.SetInt("RocketMultiShot", RocketLauncherManager.RocketPermMultiShot);

            PlayerPrefs.SetInt("TeslaDamage", TeslaGunUpgradeManager.TeslaPermDamage);
            PlayerPrefs.SetInt("TeslaFireRate", TeslaGunUpgradeManager.TeslaPermFireRate);

            PlayerPrefs.SetInt("DoubleDamage", DoubleBarrelUpgradeManager.DoublePermDamage);
            PlayerPrefs.SetInt("DoubleFireRate", DoubleBarrelUpgradeManager.DoublePermFireRate);
            PlayerPrefs.SetInt("DoubleMultiShot", DoubleBarrelUpgradeManager.DoublePermMultiShot);

            PlayerPrefs.SetInt("MiniDamage", MiniGunUpgradeManager.MiniPermDamage);
            PlayerPrefs.SetInt("MiniFireRate", MiniGunUpgradeManager.MiniPermFireRate);
            PlayerPrefs.SetInt("MiniMultiShot", MiniGunUpgradeManager.MiniPermMultiShot);

            // Level 3 passes Difficulty 3 to the shared Level scene.
            PlayerPrefs.SetInt("Difficulty", 3);
            PlayerPrefs.SetInt("ExtraCash", Currency);

            Bleep.Play();
            SceneManager.LoadScene("Level");
        }
        else
        {
            Cancel.Play();
        }
    }

    /// <summary>
    /// Same save-and-load sequence, gated on Level3Complete.
    /// </summary>
    public void level4()
    {
        if (Level3Complete)
        {
            if (WeaponBought0)
            {
                PlayerPrefs.SetInt("WeaponBought0", 1);
            }

            if (WeaponBought1)
            {
                PlayerPrefs.SetInt("WeaponBought1", 1);
            }

            if (WeaponBought2)
            {
                PlayerPrefs.SetInt("WeaponBought2", 1);
            }

            if (WeaponBought3)
            {
                PlayerPrefs.SetInt("WeaponBought3", 1);
            }

            if (WeaponBought4)
            {
                PlayerPrefs.SetInt("WeaponBought4", 1);
            }

            if (WeaponBought5)
            {
                PlayerPrefs.SetInt("WeaponBought5", 1);
            }

            PlayerPrefs.SetInt("ChainDamage", ChainGunManager.ChainPermDamage);
            PlayerPrefs.SetInt("ChainFireRate", ChainGunManager.ChainPermFireRate);
            PlayerPrefs.SetInt("ChainMultiShot", ChainGunManager.ChainPermMultiShot);

            PlayerPrefs.SetInt("FlameDamage", FlameThrowerManager.FlamePermDamage);
            PlayerPrefs.SetInt("FlameFireRate", FlameThrowerManager.FlamePermFireRate);

            PlayerPrefs.SetInt("RocketDamage", RocketLauncherManager.RocketPermDamage);
            PlayerPrefs.SetInt("RocketFireRate", RocketLauncherManager.RocketPermFireRate);
            PlayerPrefs.SetInt("RocketMultiShot", RocketLauncherManager.RocketPermMultiShot);

            PlayerPrefs.SetInt("TeslaDamage", TeslaGunUpgradeManager.TeslaPermDamage);
            PlayerPrefs.SetInt("TeslaFireRate", TeslaGunUpgradeManager.TeslaPermFireRate);

            PlayerPrefs.SetInt("DoubleDamage", DoubleBarrelUpgradeManager.DoublePermDamage);
            PlayerPrefs.SetInt("DoubleFireRate", DoubleBarrelUpgradeManager.DoublePermFireRate);
            PlayerPrefs.SetInt("DoubleMultiShot", DoubleBarrelUpgradeManager.DoublePermMultiShot);

            PlayerPrefs.SetInt("MiniDamage", MiniGunUpgradeManager.MiniPermDamage);
            PlayerPrefs.SetInt("MiniFireRate", MiniGunUpgradeManager.MiniPermFireRate);
            PlayerPrefs.SetInt("MiniMultiShot", MiniGunUpgradeManager.MiniPermMultiShot);

            // Level 4 writes Difficulty 4.
            PlayerPrefs.SetInt("Difficulty", 4);
            PlayerPrefs.SetInt("ExtraCash", Currency);

            Bleep.Play();
            SceneManager.LoadScene("Level");
        }
        else
        {
            Cancel.Play();
        }
    }

    /// <summary>
    /// Same as the other level methods, gated on Level4Complete.
    /// </summary>
    public void level5()
    {
        if (Level4Complete)
        {
            if (WeaponBought0)
            {
                PlayerPrefs.SetInt("WeaponBought0", 1);
            }

            if (WeaponBought1)
            {
                PlayerPrefs.SetInt("WeaponBought1", 1);
            }

            if (WeaponBought2)
            {
                PlayerPrefs.SetInt("WeaponBought2", 1);
            }

            if (WeaponBought3)
            {
                PlayerPrefs.SetInt("WeaponBought3", 1);
            }

            if (WeaponBought4)
            {
                PlayerPrefs.SetInt("WeaponBought4", 1);
            }

            if (WeaponBought5)
            {
                PlayerPrefs.SetInt("WeaponBought5", 1);
            }

            PlayerPrefs.SetInt("ChainDamage", ChainGunManager.ChainPermDamage);
            PlayerPrefs.SetInt("ChainFireRate", ChainGunManager.ChainPermFireRate);
            PlayerPrefs.SetInt("ChainMultiShot", ChainGunManager.ChainPermMultiShot);

            PlayerPrefs.SetInt("FlameDamage", FlameThrowerManager.FlamePermDamage);
            PlayerPrefs.SetInt("FlameFireRate", FlameThrowerManager.FlamePermFireRate);

            PlayerPrefs.SetInt("RocketDamage", RocketLauncherManager.RocketPermDamage);
            PlayerPrefs.SetInt("RocketFireRate", RocketLauncherManager.RocketPermFireRate);
            PlayerPrefs.SetInt("RocketMultiShot", RocketLauncherManager.RocketPermMultiShot);

            PlayerPrefs.SetInt("TeslaDamage", TeslaGunUpgradeManager.TeslaPermDamage);
            PlayerPrefs.SetInt("TeslaFireRate", TeslaGunUpgradeManager.TeslaPermFireRate);

            PlayerPrefs.SetInt("DoubleDamage", DoubleBarrelUpgradeManager.DoublePermDamage);
            PlayerPrefs.SetInt("DoubleFireRate", DoubleBarrelUpgradeManager.DoublePermFireRate);
            PlayerPrefs.SetInt("DoubleMultiShot", DoubleBarrelUpgradeManager.DoublePermMultiShot);

            PlayerPrefs.SetInt("MiniDamage", MiniGunUpgradeManager.MiniPermDamage);
            PlayerPrefs.SetInt("MiniFireRate", MiniGunUpgradeManager.MiniPermFireRate);
            PlayerPrefs.SetInt("MiniMultiShot", MiniGunUpgradeManager.MiniPermMultiShot);

            // Level 5 writes Difficulty 5.
            PlayerPrefs.SetInt("Difficulty", 5);
            PlayerPrefs.SetInt("ExtraCash", Currency);

            Bleep.Play();
            SceneManager.LoadScene("Level");
        }
        else
        {
            Cancel.Play();
        }
    }

    /// <summary>
    /// Loads only when Level5Complete was read as true in Start.
    /// </summary>
    public void level6()
    {
        if (Level5Complete)
        {
            if (WeaponBought0)
            {
                PlayerPrefs.SetInt("WeaponBought0", 1);
            }

            if (WeaponBought1)
            {
                PlayerPrefs.SetInt("WeaponBought1", 1);
            }

            if (WeaponBought2)
            {
                PlayerPrefs.SetInt("WeaponBought2", 1);
            }

            if (WeaponBought3)
            {
                PlayerPrefs.SetInt("WeaponBought3", 1);
            }

            if (WeaponBought4)
            {
                PlayerPrefs.SetInt("WeaponBought4", 1);
            }

            if (WeaponBought5)
            {
                PlayerPrefs.SetInt("WeaponBought5", 1);
            }

            PlayerPrefs.SetInt("ChainDamage", ChainGunManager.ChainPermDamage);
            PlayerPrefs.SetInt("ChainFireRate", ChainGunManager.ChainPermFireRate);
            PlayerPrefs.SetInt("ChainMultiShot", ChainGunManager.ChainPermMultiShot);

            PlayerPrefs.SetInt("FlameDamage", FlameThrowerManager.FlamePermDamage);
            PlayerPrefs.SetInt("FlameFireRate", FlameThrowerManager.FlamePermFireRate);

            PlayerPrefs.SetInt("RocketDamage", RocketLauncherManager.RocketPermDamage);
            PlayerPrefs.SetInt("RocketFireRate", RocketLauncherManager.RocketPermFireRate);
            PlayerPrefs.SetInt("RocketMultiShot", RocketLauncherManager.RocketPermMultiShot);

            PlayerPrefs.SetInt("TeslaDamage", TeslaGunUpgradeManager.TeslaPermDamage);
            PlayerPrefs.SetInt("TeslaFireRate", TeslaGunUpgradeManager.TeslaPermFireRate);

            PlayerPrefs.SetInt("DoubleDamage", DoubleBarrelUpgradeManager.DoublePermDamage);
            PlayerPrefs.SetInt("DoubleFireRate", DoubleBarrelUpgradeManager.DoublePermFireRate);
            PlayerPrefs.SetInt("DoubleMultiShot", DoubleBarrelUpgradeManager.DoublePermMultiShot);

            PlayerPrefs.SetInt("MiniDamage", MiniGunUpgradeManager.MiniPermDamage);
            PlayerPrefs.SetInt("MiniFireRate", MiniGunUpgradeManager.MiniPermFireRate);
            PlayerPrefs.SetInt("MiniMultiShot", MiniGunUpgradeManager.MiniPermMultiShot);

            // Level 6 writes Difficulty 6.
            PlayerPrefs.SetInt("Difficulty", 6);
            PlayerPrefs.SetInt("ExtraCash", Currency);

            Bleep.Play();
            SceneManager.LoadScene("Level");
        }
        else
        {
            Cancel.Play();
        }
    }

    /// <summary>
    /// Gated on Level6Complete; otherwise Cancel.
    /// </summary>
    public void level7()
    {
        if (Level6Complete)
        {
            if (WeaponBought0)
            {
                PlayerPrefs.SetInt("WeaponBought0", 1);
            }

            if (WeaponBought1)
            {
                PlayerPrefs.SetInt("WeaponBought1", 1);
            }

            if (WeaponBought2)
            {
                PlayerPrefs.SetInt("WeaponBought2", 1);
            }

            if (WeaponBought3)
            {
                PlayerPrefs.SetInt("WeaponBought3", 1);
            }

            if (WeaponBought4)
            {
                PlayerPrefs.SetInt("WeaponBought4", 1);
            }

            if (WeaponBought5)
            {
                PlayerPrefs.SetInt("WeaponBought5", 1);
            }

            PlayerPrefs.SetInt("ChainDamage", ChainGunManager.ChainPermDamage);
            PlayerPrefs.SetInt("ChainFireRate", ChainGunManager.ChainPermFireRate);
            PlayerPrefs.SetInt("ChainMultiShot", ChainGunManager.ChainPermMultiShot);

            PlayerPrefs.SetInt("FlameDamage", FlameThrowerManager.FlamePermDamage);
            PlayerPrefs.SetInt("FlameFireRate", FlameThrowerManager.FlamePermFireRate);

            PlayerPrefs.SetInt("RocketDamage", RocketLauncherManager.RocketPermDamage);
            PlayerPrefs.SetInt("RocketFireRate", RocketLauncherManager.RocketPermFireRate);
            PlayerPrefs.SetInt("RocketMultiShot", RocketLauncherManager.RocketPermMultiShot);

            PlayerPrefs.SetInt("TeslaDamage", TeslaGunUpgradeManager.TeslaPermDamage);
            PlayerPrefs.SetInt("TeslaFireRate", TeslaGunUpgradeManager.TeslaPermFireRate);

            PlayerPrefs.SetInt("DoubleDamage", DoubleBarrelUpgradeManager.DoublePermDamage);
            PlayerPrefs.SetInt("DoubleFireRate", DoubleBarrelUpgradeManager.DoublePermFireRate);
            PlayerPrefs.SetInt("DoubleMultiShot", DoubleBarrelUpgradeManager.DoublePermMultiShot);

            PlayerPrefs.SetInt("MiniDamage", MiniGunUpgradeManager.MiniPermDamage);
            PlayerPrefs.SetInt("MiniFireRate", MiniGunUpgradeManager.MiniPermFireRate);
            PlayerPrefs.SetInt("MiniMultiShot", MiniGunUpgradeManager.MiniPermMultiShot);

            // Level 7 writes Difficulty 7.
            PlayerPrefs.SetInt("Difficulty", 7);
            PlayerPrefs.SetInt("ExtraCash", Currency);

            Bleep.Play();
            SceneManager.LoadScene("Level");
        }
        else
        {
            Cancel.Play();
        }
    }

    /// <summary>
    /// Gated on Level7Complete, the same flag that decides Panel8's visibility in LevelButton.
    /// </summary>
    public void level8()
    {
        if (Level7Complete)
        {
            if (WeaponBought0)
            {
                PlayerPrefs.SetInt("WeaponBought0", 1);
            }

            if (WeaponBought1)
            {
                PlayerPrefs.SetInt("WeaponBought1", 1);
            }

            if (WeaponBought2)
            {
                PlayerPrefs.SetInt("WeaponBought2", 1);
            }

            if (WeaponBought3)
            {
                PlayerPrefs.SetInt("WeaponBought3", 1);
            }

            if (WeaponBought4)
            {
                PlayerPrefs.SetInt("WeaponBought4", 1);
            }

            if (WeaponBought5)
            {
                PlayerPrefs.SetInt("WeaponBought5", 1);
            }

            PlayerPrefs.SetInt("ChainDamage", ChainGunManager.ChainPermDamage);
            PlayerPrefs.SetInt("ChainFireRate", ChainGunManager.ChainPermFireRate);
            PlayerPrefs.SetInt("ChainMultiShot", ChainGunManager.ChainPermMultiShot);

            PlayerPrefs.SetInt("FlameDamage", FlameThrowerManager.FlamePermDamage);
            PlayerPrefs.SetInt("FlameFireRate", FlameThrowerManager.FlamePermFireRate);

            PlayerPrefs.SetInt("RocketDamage", RocketLauncherManager.RocketPermDamage);
            PlayerPrefs.SetInt("RocketFireRate", RocketLauncherManager.RocketPermFireRate);
            PlayerPrefs.SetInt("RocketMultiShot", RocketLauncherManager.RocketPermMultiShot);

            PlayerPrefs.SetInt("TeslaDamage", TeslaGunUpgradeManager.TeslaPermDamage);
            PlayerPrefs.SetInt("TeslaFireRate", TeslaGunUpgradeManager.TeslaPermFireRate);

            PlayerPrefs.SetInt("DoubleDamage", DoubleBarrelUpgradeManager.DoublePermDamage);
            PlayerPrefs.SetInt("DoubleFireRate", DoubleBarrelUpgradeManager.DoublePermFireRate);
            PlayerPrefs.SetInt("DoubleMultiShot", DoubleBarrelUpgradeManager.DoublePermMultiShot);

            PlayerPrefs.SetInt("MiniDamage", MiniGunUpgradeManager.MiniPermDamage);
            PlayerPrefs.SetInt("MiniFireRate", MiniGunUpgradeManager.MiniPermFireRate);
            PlayerPrefs.SetInt("MiniMultiShot", MiniGunUpgradeManager.MiniPermMultiShot);

            // Level 8 writes Difficulty 8.
            PlayerPrefs.SetInt("Difficulty", 8);
            PlayerPrefs.SetInt("ExtraCash", Currency);

            Bleep.Play();
            SceneManager.LoadScene("Level");
        }
        else
        {
            Cancel.Play();
        }
    }

    /// <summary>
    /// Gated on Level8Complete.
    /// </summary>
    public void level9()
    {
        if (Level8Complete)
        {
            if (WeaponBought0)
            {
                PlayerPrefs.SetInt("WeaponBought0", 1);
            }

            if (WeaponBought1)
            {
                PlayerPrefs.SetInt("WeaponBought1", 1);
            }

            if (WeaponBought2)
            {
                PlayerPrefs.SetInt("WeaponBought2", 1);
            }

            if (WeaponBought3)
            {
                PlayerPrefs.SetInt("WeaponBought3", 1);
            }

            if (WeaponBought4)
            {
                PlayerPrefs.SetInt("WeaponBought4", 1);
            }

            if (WeaponBought5)
            {
                PlayerPrefs.SetInt("WeaponBought5", 1);
            }

            PlayerPrefs.SetInt("ChainDamage", ChainGunManager.ChainPermDamage);
            PlayerPrefs.SetInt("ChainFireRate", ChainGunManager.ChainPermFireRate);
            PlayerPrefs.SetInt("ChainMultiShot", ChainGunManager.ChainPermMultiShot);

            PlayerPrefs.SetInt("FlameDamage", FlameThrowerManager.FlamePermDamage);
            PlayerPrefs.SetInt("FlameFireRate", FlameThrowerManager.FlamePermFireRate);

            PlayerPrefs.SetInt("RocketDamage", RocketLauncherManager.RocketPermDamage);
            PlayerPrefs.SetInt("RocketFireRate", RocketLauncherManager.RocketPermFireRate);
            PlayerPrefs.SetInt("RocketMultiShot", RocketLauncherManager.RocketPermMultiShot);

            PlayerPrefs.SetInt("TeslaDamage", TeslaGunUpgradeManager.TeslaPermDamage);
            PlayerPrefs.SetInt("TeslaFireRate", TeslaGunUpgradeManager.TeslaPermFireRate);

            PlayerPrefs.SetInt("DoubleDamage", DoubleBarrelUpgradeManager.DoublePermDamage);
            PlayerPrefs.SetInt("DoubleFireRate", DoubleBarrelUpgradeManager.DoublePermFireRate);
            PlayerPrefs.SetInt("DoubleMultiShot", DoubleBarrelUpgradeManager.DoublePermMultiShot);

            PlayerPrefs.SetInt("MiniDamage", MiniGunUpgradeManager.MiniPermDamage);
            PlayerPrefs.SetInt("MiniFireRate", MiniGunUpgradeManager.MiniPermFireRate);
            PlayerPrefs.SetInt("MiniMultiShot", MiniGunUpgradeManager.MiniPermMultiShot);

            // Level 9 writes Difficulty 9.
            PlayerPrefs.SetInt("Difficulty", 9);
            PlayerPrefs.SetInt("ExtraCash", Currency);

            Bleep.Play();
            SceneManager.LoadScene("Level");
        }
        else
        {
            Cancel.Play();
        }
    }

    /// <summary>
    /// Gated on Level9Complete, whose panel counterpart is Panel10.
    /// </summary>
    public void level10()
    {
        if (Level9Complete)
        {
            if (WeaponBought0)
            {
                PlayerPrefs.SetInt("WeaponBought0", 1);
            }

            if (WeaponBought1)
            {
                PlayerPrefs.SetInt("WeaponBought1", 1);
            }

            if (WeaponBought2)
            {
                PlayerPrefs.SetInt("WeaponBought2", 1);
            }

            if (WeaponBought3)
            {
                PlayerPrefs.SetInt("WeaponBought3", 1);
            }

            if (WeaponBought4)
            {
                PlayerPrefs.SetInt("WeaponBought4", 1);
            }

            if (WeaponBought5)
            {
                PlayerPrefs.SetInt("WeaponBought5", 1);
            }

            PlayerPrefs.SetInt("ChainDamage", ChainGunManager.ChainPermDamage);
            PlayerPrefs.SetInt("ChainFireRate", ChainGunManager.ChainPermFireRate);
            PlayerPrefs.SetInt("ChainMultiShot", ChainGunManager.ChainPermMultiShot);

            PlayerPrefs.SetInt("FlameDamage", FlameThrowerManager.FlamePermDamage);
            PlayerPrefs.SetInt("FlameFireRate", FlameThrowerManager.FlamePermFireRate);

            PlayerPrefs.SetInt("RocketDamage", RocketLauncherManager.RocketPermDamage);
            PlayerPrefs.SetInt("RocketFireRate", RocketLauncherManager.RocketPermFireRate);
            PlayerPrefs.SetInt("RocketMultiShot", RocketLauncherManager.RocketPermMultiShot);

            PlayerPrefs.SetInt("TeslaDamage", TeslaGunUpgradeManager.TeslaPermDamage);
            PlayerPrefs.SetInt("TeslaFireRate", TeslaGunUpgradeManager.TeslaPermFireRate);

            PlayerPrefs.SetInt("DoubleDamage", DoubleBarrelUpgradeManager.DoublePermDamage);
            PlayerPrefs.SetInt("DoubleFireRate", DoubleBarrelUpgradeManager.DoublePermFireRate);
            PlayerPrefs.SetInt("DoubleMultiShot", DoubleBarrelUpgradeManager.DoublePermMultiShot);

            PlayerPrefs.SetInt("MiniDamage", MiniGunUpgradeManager.MiniPermDamage);
            PlayerPrefs.SetInt("MiniFireRate", MiniGunUpgradeManager.MiniPermFireRate);
            PlayerPrefs.SetInt("MiniMultiShot", MiniGunUpgradeManager.MiniPermMultiShot);

            // Level 10 writes Difficulty 10.
            PlayerPrefs.SetInt("Difficulty", 10);
            PlayerPrefs.SetInt("ExtraCash", Currency);

            Bleep.Play();
            SceneManager.LoadScene("Level");
        }
        else
        {
            Cancel.Play();
        }
    }

    /// <summary>
    /// Gated on Level10Complete.
    /// </summary>
    public void level11()
    {
        if (Level10Complete)
        {
            if (WeaponBought0)
            {
                PlayerPrefs.SetInt("WeaponBought0", 1);
            }

            if (WeaponBought1)
            {
                PlayerPrefs.SetInt("WeaponBought1", 1);
            }

            if (WeaponBought2)
            {
                PlayerPrefs.SetInt("WeaponBought2", 1);
            }

            if (WeaponBought3)
            {
                PlayerPrefs.SetInt("WeaponBought3", 1);
            }

            if (WeaponBought4)
            {
                PlayerPrefs.SetInt("WeaponBought4", 1);
            }

            if (WeaponBought5)
            {
                PlayerPrefs.SetInt("WeaponBought5", 1);
            }

            PlayerPrefs.SetInt("ChainDamage", ChainGunManager.ChainPermDamage);
            PlayerPrefs.SetInt("ChainFireRate", ChainGunManager.ChainPermFireRate);
            PlayerPrefs.SetInt("ChainMultiShot", ChainGunManager.ChainPermMultiShot);

            PlayerPrefs.SetInt("FlameDamage", FlameThrowerManager.FlamePermDamage);
            PlayerPrefs.SetInt("FlameFireRate", FlameThrowerManager.FlamePermFireRate);

            PlayerPrefs.SetInt("RocketDamage", RocketLauncherManager.RocketPermDamage);
            PlayerPrefs.SetInt("RocketFireRate", RocketLauncherManager.RocketPermFireRate);
            PlayerPrefs.SetInt("RocketMultiShot", RocketLauncherManager.RocketPermMultiShot);

            PlayerPrefs.SetInt("TeslaDamage", TeslaGunUpgradeManager.TeslaPermDamage);
            PlayerPrefs.SetInt("TeslaFireRate", TeslaGunUpgradeManager.TeslaPermFireRate);

            PlayerPrefs.SetInt("DoubleDamage", DoubleBarrelUpgradeManager.DoublePermDamage);
            PlayerPrefs.SetInt("DoubleFireRate", DoubleBarrelUpgradeManager.DoublePermFireRate);
            PlayerPrefs.SetInt("DoubleMultiShot", DoubleBarrelUpgradeManager.DoublePermMultiShot);

            PlayerPrefs.SetInt("MiniDamage", MiniGunUpgradeManager.MiniPermDamage);
            PlayerPrefs.SetInt("MiniFireRate", MiniGunUpgradeManager.MiniPermFireRate);
            PlayerPrefs.SetInt("MiniMultiShot", MiniGunUpgradeManager.MiniPermMultiShot);

            // Level 11 writes Difficulty 11.
            PlayerPrefs.SetInt("Difficulty", 11);
            PlayerPrefs.SetInt("ExtraCash", Currency);

            Bleep.Play();
            SceneManager.LoadScene("Level");
        }
        else
        {
            Cancel.Play();
        }
    }

    /// <summary>
    /// Gated on Level11Complete.
    /// </summary>
    public void level12()
    {
        if (Level11Complete)
        {
            if (WeaponBought0)
            {
                PlayerPrefs.SetInt("WeaponBought0", 1);
            }

            if (WeaponBought1)
            {
                PlayerPrefs.SetInt("WeaponBought1", 1);
            }

            if (WeaponBought2)
            {
                PlayerPrefs.SetInt("WeaponBought2", 1);
            }

            if (WeaponBought3)
            {
                PlayerPrefs.SetInt("WeaponBought3", 1);
            }

            if (WeaponBought4)
            {
                PlayerPrefs.SetInt("WeaponBought4", 1);
            }

            if (WeaponBought5)
            {
                PlayerPrefs.SetInt("WeaponBought5", 1);
            }

            PlayerPrefs.SetInt("ChainDamage", ChainGunManager.ChainPermDamage);
            PlayerPrefs.SetInt("ChainFireRate", ChainGunManager.ChainPermFireRate);
            PlayerPrefs.SetInt("ChainMultiShot", ChainGunManager.ChainPermMultiShot);

            PlayerPrefs.SetInt("FlameDamage", FlameThrowerManager.FlamePermDamage);
            PlayerPrefs.SetInt("FlameFireRate", FlameThrowerManager.FlamePermFireRate);

            PlayerPrefs.SetInt("RocketDamage", RocketLauncherManager.RocketPermDamage);
            PlayerPrefs.SetInt("RocketFireRate", RocketLauncherManager.RocketPermFireRate);
            PlayerPrefs.SetInt("RocketMultiShot", RocketLauncherManager.RocketPermMultiShot);

            PlayerPrefs.SetInt("TeslaDamage", TeslaGunUpgradeManager.TeslaPermDamage);
            PlayerPrefs.SetInt("TeslaFireRate", TeslaGunUpgradeManager.TeslaPermFireRate);

            PlayerPrefs.SetInt("DoubleDamage", DoubleBarrelUpgradeManager.DoublePermDamage);
            PlayerPrefs.SetInt("DoubleFireRate", DoubleBarrelUpgradeManager.DoublePermFireRate);
            PlayerPrefs.SetInt("DoubleMultiShot", DoubleBarrelUpgradeManager.DoublePermMultiShot);

            PlayerPrefs.SetInt("MiniDamage", MiniGunUpgradeManager.MiniPermDamage);
            PlayerPrefs.SetInt("MiniFireRate", MiniGunUpgradeManager.MiniPermFireRate);
            PlayerPrefs.SetInt("MiniMultiShot", MiniGunUpgradeManager.MiniPermMultiShot);

            // Level 12 writes Difficulty 12.
            PlayerPrefs.SetInt("Difficulty", 12);
            PlayerPrefs.SetInt("ExtraCash", Currency);

            Bleep.Play();
            SceneManager.LoadScene("Level");
        }
        else
        {
            Cancel.Play();
        }
    }

    /// <summary>
    /// Gated on Level12Complete.
    /// </summary>
    public void level13()
    {
        if (Level12Complete)
        {
            if (WeaponBought0)
            {
                PlayerPrefs.SetInt("WeaponBought0", 1);
            }

            if (WeaponBought1)
            {
                PlayerPrefs.SetInt("WeaponBought1", 1);
            }

            if (WeaponBought2)
            {
                PlayerPrefs.SetInt("WeaponBought2", 1);
            }

            if (WeaponBought3)
            {
                PlayerPrefs.SetInt("WeaponBought3", 1);
            }

            if (WeaponBought4)
            {
                PlayerPrefs.SetInt("WeaponBought4", 1);
            }

            if (WeaponBought5)
            {
                PlayerPrefs.SetInt("WeaponBought5", 1);
            }

            PlayerPrefs.SetInt("ChainDamage", ChainGunManager.ChainPermDamage);
            PlayerPrefs.SetInt("ChainFireRate", ChainGunManager.ChainPermFireRate);
            PlayerPrefs.SetInt("ChainMultiShot", ChainGunManager.ChainPermMultiShot);

            PlayerPrefs.SetInt("FlameDamage", FlameThrowerManager.FlamePermDamage);
            PlayerPrefs.SetInt("FlameFireRate", FlameThrowerManager.FlamePermFireRate);

            PlayerPrefs.SetInt("RocketDamage", RocketLauncherManager.RocketPermDamage);
            PlayerPrefs.SetInt("RocketFireRate", RocketLauncherManager.RocketPermFireRate);
            PlayerPrefs.SetInt("RocketMultiShot", RocketLauncherManager.RocketPermMultiShot);

            PlayerPrefs.SetInt("TeslaDamage", TeslaGunUpgradeManager.TeslaPermDamage);
            PlayerPrefs.SetInt("TeslaFireRate", TeslaGunUpgradeManager.TeslaPermFireRate);

            PlayerPrefs.SetInt("DoubleDamage", DoubleBarrelUpgradeManager.DoublePermDamage);
            PlayerPrefs.SetInt("DoubleFireRate", DoubleBarrelUpgradeManager.DoublePermFireRate);
            PlayerPrefs.SetInt("DoubleMultiShot", DoubleBarrelUpgradeManager.DoublePermMultiShot);

            PlayerPrefs.SetInt("MiniDamage", MiniGunUpgradeManager.MiniPermDamage);
            PlayerPrefs.SetInt("MiniFireRate", MiniGunUpgradeManager.MiniPermFireRate);
            PlayerPrefs.SetInt("MiniMultiShot", MiniGunUpgradeManager.MiniPermMultiShot);

            // Level 13 writes Difficulty 13.
            PlayerPrefs.SetInt("Difficulty", 13);
            PlayerPrefs.SetInt("ExtraCash", Currency);

            Bleep.Play();
            SceneManager.LoadScene("Level");
        }
        else
        {
            Cancel.Play();
        }
    }

    /// <summary>
    /// Gated on Level13Complete.
    /// </summary>
    public void level14()
    {
        if (Level13Complete)
        {
            if (WeaponBought0)
            {
                PlayerPrefs.SetInt("WeaponBought0", 1);
            }

            if (WeaponBought1)
            {
                PlayerPrefs.SetInt("WeaponBought1", 1);
            }

            if (WeaponBought2)
            {
                PlayerPrefs.SetInt("WeaponBought2", 1);
            }

            if (WeaponBought3)
            {
                PlayerPrefs.SetInt("WeaponBought3", 1);
            }

            if (WeaponBought4)
            {
                PlayerPrefs.SetInt("WeaponBought4", 1);
            }

            if (WeaponBought5)
            {
                PlayerPrefs.SetInt("WeaponBought5", 1);
            }

            PlayerPrefs.SetInt("ChainDamage", ChainGunManager.ChainPermDamage);
            PlayerPrefs.SetInt("ChainFireRate", ChainGunManager.ChainPermFireRate);
            PlayerPrefs.SetInt("ChainMultiShot", ChainGunManager.ChainPermMultiShot);

            PlayerPrefs.SetInt("FlameDamage", FlameThrowerManager.FlamePermDamage);
            PlayerPrefs.SetInt("FlameFireRate", FlameThrowerManager.FlamePermFireRate);

            PlayerPrefs.SetInt("RocketDamage", RocketLauncherManager.RocketPermDamage);
            PlayerPrefs.SetInt("RocketFireRate", RocketLauncherManager.RocketPermFireRate);
            PlayerPrefs.SetInt("RocketMultiShot", RocketLauncherManager.RocketPermMultiShot);

            PlayerPrefs.SetInt("TeslaDamage", TeslaGunUpgradeManager.TeslaPermDamage);
            PlayerPrefs.SetInt("TeslaFireRate", TeslaGunUpgradeManager.TeslaPermFireRate);

            PlayerPrefs.SetInt("DoubleDamage", DoubleBarrelUpgradeManager.DoublePermDamage);
            PlayerPrefs.SetInt("DoubleFireRate", DoubleBarrelUpgradeManager.DoublePermFireRate);
            PlayerPrefs.SetInt("DoubleMultiShot", DoubleBarrelUpgradeManager.DoublePermMultiShot);

            PlayerPrefs.SetInt("MiniDamage", MiniGunUpgradeManager.MiniPermDamage);
            PlayerPrefs.SetInt("MiniFireRate", MiniGunUpgradeManager.MiniPermFireRate);
            PlayerPrefs.SetInt("MiniMultiShot", MiniGunUpgradeManager.MiniPermMultiShot);

            // Level 14 writes Difficulty 14.
            PlayerPrefs.SetInt("Difficulty", 14);
            PlayerPrefs.SetInt("ExtraCash", Currency);

            Bleep.Play();
            SceneManager.LoadScene("Level");
        }
        else
        {
            Cancel.Play();
        }
    }

    /// <summary>
    /// Gated on Level14Complete.
    /// </summary>
    public void level15()
    {
        if (Level14Complete)
        {
            if (WeaponBought0)
            {
                PlayerPrefs.SetInt("WeaponBought0", 1);
            }

            if (WeaponBought1)
            {
                PlayerPrefs.SetInt("WeaponBought1", 1);
            }

            if (WeaponBought2)
            {
                PlayerPrefs.SetInt("WeaponBought2", 1);
            }

            if (WeaponBought3)
            {
                PlayerPrefs.SetInt("WeaponBought3", 1);
            }

            if (WeaponBought4)
            {
                PlayerPrefs.SetInt("WeaponBought4", 1);
            }

            if (WeaponBought5)
            {
                PlayerPrefs.SetInt("WeaponBought5", 1);
            }

            PlayerPrefs.SetInt("ChainDamage", ChainGunManager.ChainPermDamage);
            PlayerPrefs.SetInt("ChainFireRate", ChainGunManager.ChainPermFireRate);
            PlayerPrefs.SetInt("ChainMultiShot", ChainGunManager.ChainPermMultiShot);

            PlayerPrefs.SetInt("FlameDamage", FlameThrowerManager.FlamePermDamage);
            PlayerPrefs.SetInt("FlameFireRate", FlameThrowerManager.FlamePermFireRate);

            PlayerPrefs.SetInt("RocketDamage", RocketLauncherManager.RocketPermDamage);
            PlayerPrefs.SetInt("RocketFireRate", RocketLauncherManager.RocketPermFireRate);
            PlayerPrefs.SetInt("RocketMultiShot", RocketLauncherManager.RocketPermMultiShot);

            PlayerPrefs.SetInt("TeslaDamage", TeslaGunUpgradeManager.TeslaPermDamage);
            PlayerPrefs.SetInt("TeslaFireRate", TeslaGunUpgradeManager.TeslaPermFireRate);

            PlayerPrefs.SetInt("DoubleDamage", DoubleBarrelUpgradeManager.DoublePermDamage);
            PlayerPrefs.SetInt("DoubleFireRate", DoubleBarrelUpgradeManager.DoublePermFireRate);
            PlayerPrefs.SetInt("DoubleMultiShot", DoubleBarrelUpgradeManager.DoublePermMultiShot);

            PlayerPrefs.SetInt("MiniDamage", MiniGunUpgradeManager.MiniPermDamage);
            PlayerPrefs.SetInt("MiniFireRate", MiniGunUpgradeManager.MiniPermFireRate);
            PlayerPrefs.SetInt("MiniMultiShot", MiniGunUpgradeManager.MiniPermMultiShot);

            // Level 15 writes Difficulty 15.
            PlayerPrefs.SetInt("Difficulty", 15);
            PlayerPrefs.SetInt("ExtraCash", Currency);

            Bleep.Play();
            SceneManager.LoadScene("Level");
        }
        else
        {
            Cancel.Play();
        }
    }

    /// <summary>
    /// Gated on Level15Complete.
    /// </summary>
    public void level16()
    {
        if (Level15Complete)
        {
            if (WeaponBought0)
            {
                PlayerPrefs.SetInt("WeaponBought0", 1);
            }

            if (WeaponBought1)
            {
                PlayerPrefs.SetInt("WeaponBought1", 1);
            }

            if (WeaponBought2)
            {
                PlayerPrefs.SetInt("WeaponBought2", 1);
            }

            if (WeaponBought3)
            {
                PlayerPrefs.SetInt("WeaponBought3", 1);
            }

            if (WeaponBought4)
            {
                PlayerPrefs.SetInt("WeaponBought4", 1);
            }

            if (WeaponBought5)
            {
                PlayerPrefs.SetInt("WeaponBought5", 1);
            }

            PlayerPrefs.SetInt("ChainDamage", ChainGunManager.ChainPermDamage);
            PlayerPrefs.SetInt("ChainFireRate", ChainGunManager.ChainPermFireRate);
            PlayerPrefs.SetInt("ChainMultiShot", ChainGunManager.ChainPermMultiShot);

            PlayerPrefs.SetInt("FlameDamage", FlameThrowerManager.FlamePermDamage);
            PlayerPrefs.SetInt("FlameFireRate", FlameThrowerManager.FlamePermFireRate);

            PlayerPrefs.SetInt("RocketDamage", RocketLauncherManager.RocketPermDamage);
            PlayerPrefs.SetInt("RocketFireRate", RocketLauncherManager.RocketPermFireRate);
            PlayerPrefs.SetInt("RocketMultiShot", RocketLauncherManager.RocketPermMultiShot);

            PlayerPrefs.SetInt("TeslaDamage", TeslaGunUpgradeManager.TeslaPermDamage);
            PlayerPrefs.SetInt("TeslaFireRate", TeslaGunUpgradeManager.TeslaPermFireRate);

            PlayerPrefs.SetInt("DoubleDamage", DoubleBarrelUpgradeManager.DoublePermDamage);
            PlayerPrefs.SetInt("DoubleFireRate", DoubleBarrelUpgradeManager.DoublePermFireRate);
            PlayerPrefs.SetInt("DoubleMultiShot", DoubleBarrelUpgradeManager.DoublePermMultiShot);

            PlayerPrefs.SetInt("MiniDamage", MiniGunUpgradeManager.MiniPermDamage);
            PlayerPrefs.SetInt("MiniFireRate", MiniGunUpgradeManager.MiniPermFireRate);
            PlayerPrefs.SetInt("MiniMultiShot", MiniGunUpgradeManager.MiniPermMultiShot);

            // Level 16 writes Difficulty 16.
            PlayerPrefs.SetInt("Difficulty", 16);
            PlayerPrefs.SetInt("ExtraCash", Currency);

            Bleep.Play();
            SceneManager.LoadScene("Level");
        }
        else
        {
            Cancel.Play();
        }
    }

    /// <summary>
    /// Gated on Level16Complete.
    /// </summary>
    public void level17()
    {
        if (Level16Complete)
        {
            if (WeaponBought0)
            {
                PlayerPrefs.SetInt("WeaponBought0", 1);
            }

            if (WeaponBought1)
            {
                PlayerPrefs.SetInt("WeaponBought1", 1);
            }

            if (WeaponBought2)
            {
                PlayerPrefs.SetInt("WeaponBought2", 1);
            }

            if (WeaponBought3)
            {
                PlayerPrefs.SetInt("WeaponBought3", 1);
            }

            if (WeaponBought4)
            {
                PlayerPrefs.SetInt("WeaponBought4", 1);
            }

            if (WeaponBought5)
            {
                PlayerPrefs.SetInt("WeaponBought5", 1);
            }

            PlayerPrefs.SetInt("ChainDamage", ChainGunManager.ChainPermDamage);
            PlayerPrefs.SetInt("ChainFireRate", ChainGunManager.ChainPermFireRate);
            PlayerPrefs.SetInt("ChainMultiShot", ChainGunManager.ChainPermMultiShot);

            PlayerPrefs.SetInt("FlameDamage", FlameThrowerManager.FlamePermDamage);
            PlayerPrefs.SetInt("FlameFireRate", FlameThrowerManager.FlamePermFireRate);

            PlayerPrefs.SetInt("RocketDamage", RocketLauncherManager.RocketPermDamage);
            PlayerPrefs.SetInt("RocketFireRate", RocketLauncherManager.RocketPermFireRate);
            PlayerPrefs.SetInt("RocketMultiShot", RocketLauncherManager.RocketPermMultiShot);

            PlayerPrefs.SetInt("TeslaDamage", TeslaGunUpgradeManager.TeslaPermDamage);
            PlayerPrefs.SetInt("TeslaFireRate", TeslaGunUpgradeManager.TeslaPermFireRate);

            PlayerPrefs.SetInt("DoubleDamage", DoubleBarrelUpgradeManager.DoublePermDamage);
            PlayerPrefs.SetInt("DoubleFireRate", DoubleBarrelUpgradeManager.DoublePermFireRate);
            PlayerPrefs.SetInt("DoubleMultiShot", DoubleBarrelUpgradeManager.DoublePermMultiShot);

            PlayerPrefs.SetInt("MiniDamage", MiniGunUpgradeManager.MiniPermDamage);
            PlayerPrefs.SetInt("MiniFireRate", MiniGunUpgradeManager.MiniPermFireRate);
            PlayerPrefs.SetInt("MiniMultiShot", MiniGunUpgradeManager.MiniPermMultiShot);

            // Level 17 writes Difficulty 17.
            PlayerPrefs.SetInt("Difficulty", 17);
            PlayerPrefs.SetInt("ExtraCash", Currency);

            Bleep.Play();
            SceneManager.LoadScene("Level");
        }
        else
        {
            Cancel.Play();
        }
    }

    /// <summary>
    /// Gated on Level17Complete.
    /// </summary>
    public void level18()
    {
        if (Level17Complete)
        {
            if (WeaponBought0)
            {
                PlayerPrefs.SetInt("WeaponBought0", 1);
            }

            if (WeaponBought1)
            {
                PlayerPrefs.SetInt("WeaponBought1", 1);
            }

            if (WeaponBought2)
            {
                PlayerPrefs.SetInt("WeaponBought2", 1);
            }

            if (WeaponBought3)
            {
                PlayerPrefs.SetInt("WeaponBought3", 1);
            }

            if (WeaponBought4)
            {
                PlayerPrefs.SetInt("WeaponBought4", 1);
            }

            if (WeaponBought5)
            {
                PlayerPrefs.SetInt("WeaponBought5", 1);
            }

            PlayerPrefs.SetInt("ChainDamage", ChainGunManager.ChainPermDamage);
            PlayerPrefs.SetInt("ChainFireRate", ChainGunManager.ChainPermFireRate);
            PlayerPrefs.SetInt("ChainMultiShot", ChainGunManager.ChainPermMultiShot);

            PlayerPrefs.SetInt("FlameDamage", FlameThrowerManager.FlamePermDamage);
            PlayerPrefs.SetInt("FlameFireRate", FlameThrowerManager.FlamePermFireRate);

            PlayerPrefs.SetInt("RocketDamage", RocketLauncherManager.RocketPermDamage);
            PlayerPrefs.SetInt("RocketFireRate", RocketLauncherManager.RocketPermFireRate);
            PlayerPrefs.SetInt("RocketMultiShot", RocketLauncherManager.RocketPermMultiShot);

            PlayerPrefs.SetInt("TeslaDamage", TeslaGunUpgradeManager.TeslaPermDamage);
            PlayerPrefs.SetInt("TeslaFireRate", TeslaGunUpgradeManager.TeslaPermFireRate);

            PlayerPrefs.SetInt("DoubleDamage", DoubleBarrelUpgradeManager.DoublePermDamage);
            PlayerPrefs.SetInt("DoubleFireRate", DoubleBarrelUpgradeManager.DoublePermFireRate);
            PlayerPrefs.SetInt("DoubleMultiShot", DoubleBarrelUpgradeManager.DoublePermMultiShot);

            PlayerPrefs.SetInt("MiniDamage", MiniGunUpgradeManager.MiniPermDamage);
            PlayerPrefs.SetInt("MiniFireRate", MiniGunUpgradeManager.MiniPermFireRate);
            PlayerPrefs.SetInt("MiniMultiShot", MiniGunUpgradeManager.MiniPermMultiShot);

            // Level 18 writes Difficulty 18.
            PlayerPrefs.SetInt("Difficulty", 18);
            PlayerPrefs.SetInt("ExtraCash", Currency);

            Bleep.Play();
            SceneManager.LoadScene("Level");
        }
        else
        {
            Cancel.Play();
        }
    }

    /// <summary>
    /// Gated on Level18Complete.
    /// </summary>
    public void level19()
    {
        if (Level18Complete)
        {
            if (WeaponBought0)
            {
                PlayerPrefs.SetInt("WeaponBought0", 1);
            }

            if (WeaponBought1)
            {
                PlayerPrefs.SetInt("WeaponBought1", 1);
            }

            if (WeaponBought2)
            {
                PlayerPrefs.SetInt("WeaponBought2", 1);
            }

            if (WeaponBought3)
            {
                PlayerPrefs.SetInt("WeaponBought3", 1);
            }

            if (WeaponBought4)
            {
                PlayerPrefs.SetInt("WeaponBought4", 1);
            }

            if (WeaponBought5)
            {
                PlayerPrefs.SetInt("WeaponBought5", 1);
            }

            PlayerPrefs.SetInt("ChainDamage", ChainGunManager.ChainPermDamage);
            PlayerPrefs.SetInt("ChainFireRate", ChainGunManager.ChainPermFireRate);
            PlayerPrefs.SetInt("ChainMultiShot", ChainGunManager.ChainPermMultiShot);

            PlayerPrefs.SetInt("FlameDamage", FlameThrowerManager.FlamePermDamage);
            PlayerPrefs.SetInt("FlameFireRate", FlameThrowerManager.FlamePermFireRate);

            PlayerPrefs.SetInt("RocketDamage", RocketLauncherManager.RocketPermDamage);
            PlayerPrefs.SetInt("RocketFireRate", RocketLauncherManager.RocketPermFireRate);
            PlayerPrefs.SetInt("RocketMultiShot", RocketLauncherManager.RocketPermMultiShot);

            PlayerPrefs.SetInt("TeslaDamage", TeslaGunUpgradeManager.TeslaPermDamage);
            PlayerPrefs.SetInt("TeslaFireRate", TeslaGunUpgradeManager.TeslaPermFireRate);

            PlayerPrefs.SetInt("DoubleDamage", DoubleBarrelUpgradeManager.DoublePermDamage);
            PlayerPrefs.SetInt("DoubleFireRate", DoubleBarrelUpgradeManager.DoublePermFireRate);
            PlayerPrefs.SetInt("DoubleMultiShot", DoubleBarrelUpgradeManager.DoublePermMultiShot);

            PlayerPrefs.SetInt("MiniDamage", MiniGunUpgradeManager.MiniPermDamage);
            PlayerPrefs.SetInt("MiniFireRate", MiniGunUpgradeManager.MiniPermFireRate);
            PlayerPrefs.SetInt("MiniMultiShot", MiniGunUpgradeManager.MiniPermMultiShot);

            // Level 19 writes Difficulty 19.
            PlayerPrefs.SetInt("Difficulty", 19);
            PlayerPrefs.SetInt("ExtraCash", Currency);

            Bleep.Play();
            SceneManager.LoadScene("Level");
        }
        else
        {
            Cancel.Play();
        }
    }

    /// <summary>
    /// Gated on Level19Complete, the flag that also decides Panel20.
    /// </summary>
    public void level20()
    {
        if (Level19Complete)
        {
            if (WeaponBought0)
            {
                PlayerPrefs.SetInt("WeaponBought0", 1);
            }

            if (WeaponBought1)
            {
                PlayerPrefs.SetInt("WeaponBought1", 1);
            }

            if (WeaponBought2)
            {
                PlayerPrefs.SetInt("WeaponBought2", 1);
            }

            if (WeaponBought3)
            {
                PlayerPrefs.SetInt("WeaponBought3", 1);
            }

            if (WeaponBought4)
            {
                PlayerPrefs.SetInt("WeaponBought4", 1);
            }

            if (WeaponBought5)
            {
                PlayerPrefs.SetInt("WeaponBought5", 1);
            }

            PlayerPrefs.SetInt("ChainDamage", ChainGunManager.ChainPermDamage);
            PlayerPrefs.SetInt("ChainFireRate", ChainGunManager.ChainPermFireRate);
            PlayerPrefs.SetInt("ChainMultiShot", ChainGunManager.ChainPermMultiShot);

            PlayerPrefs.SetInt("FlameDamage", FlameThrowerManager.FlamePermDamage);
            PlayerPrefs.SetInt("FlameFireRate", FlameThrowerManager.FlamePermFireRate);

            PlayerPrefs.SetInt("RocketDamage", RocketLauncherManager.RocketPermDamage);
            PlayerPrefs.SetInt("RocketFireRate", RocketLauncherManager.RocketPermFireRate);
            PlayerPrefs.SetInt("RocketMultiShot", RocketLauncherManager.RocketPermMultiShot);

            PlayerPrefs.SetInt("TeslaDamage", TeslaGunUpgradeManager.TeslaPermDamage);
            PlayerPrefs.SetInt("TeslaFireRate", TeslaGunUpgradeManager.TeslaPermFireRate);

            PlayerPrefs.SetInt("DoubleDamage", DoubleBarrelUpgradeManager.DoublePermDamage);
            PlayerPrefs.SetInt("DoubleFireRate", DoubleBarrelUpgradeManager.DoublePermFireRate);
            PlayerPrefs.SetInt("DoubleMultiShot", DoubleBarrelUpgradeManager.DoublePermMultiShot);

            PlayerPrefs.SetInt("MiniDamage", MiniGunUpgradeManager.MiniPermDamage);
            PlayerPrefs.SetInt("MiniFireRate", MiniGunUpgradeManager.MiniPermFireRate);
            PlayerPrefs.SetInt("MiniMultiShot", MiniGunUpgradeManager.MiniPermMultiShot);

            // Level 20 writes Difficulty 20, the highest value any method here writes.
            PlayerPrefs.SetInt("Difficulty", 20);
            PlayerPrefs.SetInt("ExtraCash", Currency);

            Bleep.Play();
            SceneManager.LoadScene("Level");
        }
        else
        {
            Cancel.Play();
        }
    }

    /// <summary>
    /// Puts the weapon in Weapons into slot 1 if it is owned, updating the label and saving the
    /// slot code (index plus one) at once. An unowned choice plays Cancel and leaves the slot as it
    /// was. Only the block matching Weapons acts. Example: Weapons 4 with WeaponBought4 true stores
    /// 5 and shows Double Barrel Shotgun.
    /// </summary>
    public void AssignWeaponsSlot1()
    {
        if (Weapons == 0 && WeaponBought0)
        {
            Slot1Text.text = ("Slot 1 :\nchaingun");
            // The slot is saved here rather than on level load, since the level and exit methods
            // never write Slot1 or Slot2.
            PlayerPrefs.SetInt("Slot1", 1);
            Bleep.Play();
        }
        else if (Weapons == 0)
        {
            Cancel.Play();
        }

        if (Weapons == 1 && WeaponBought1)
        {
            Slot1Text.text = ("Slot 1 :\nflamethrower");
            PlayerPrefs.SetInt("Slot1", 2);
            Bleep.Play();
        }
        else if (Weapons == 1)
        {
            Cancel.Play();
        }

        if (Weapons == 2 && WeaponBought2)
        {
            Slot1Text.text = ("Slot 1 :\nRocket Launcher");
            PlayerPrefs.SetInt("Slot1", 3);
            Bleep.Play();
        }
        else if (Weapons == 2)
        {
            Cancel.Play();
        }

        if (Weapons == 3 && WeaponBought3)
        {
            Slot1Text.text = ("Slot 1 :\nTesla Gun");
            PlayerPrefs.SetInt("Slot1", 4);
            Bleep.Play();
        }
        else if (Weapons == 3)
        {
            Cancel.Play();
        }

        if (Weapons == 4 && WeaponBought4)
        {
            Slot1Text.text = ("Slot 1 :\nDouble Barrel Shotgun");
            PlayerPrefs.SetInt("Slot1", 5);
            Bleep.Play();
        }
        else if (Weapons == 4)
        {
            Cancel.Play();
        }

        if (Weapons == 5 && WeaponBought5)
        {
            Slot1Text.text = ("Slot 1 :\nMiniGun");
            PlayerPrefs.SetInt("Slot1", 6);
            Bleep.Play();
        }
        else if (Weapons == 5)
        {
            Cancel.Play();
        }
    }

    /// <summary>
    /// Same as AssignWeaponsSlot1, for slot 2 under the Slot2 key. Nothing checks slot 1, so the
    /// same weapon can sit in both slots.
    /// </summary>
    public void AssignWeaponsSlot2()
    {
        if (Weapons == 0 && WeaponBought0)
        {
            Slot2Text.text = ("Slot 2 :\nchaingun");
            PlayerPrefs.SetInt("Slot2", 1);
            Bleep.Play();
        }
        else if (Weapons == 0)
        {
            Cancel.Play();
        }

        if (Weapons == 1 && WeaponBought1)
        {
            Slot2Text.text = ("Slot 2 :\nflamethrower");
            PlayerPrefs.SetInt("Slot2", 2);
            Bleep.Play();
        }
        else if (Weapons == 1)
        {
            Cancel.Play();
        }

        if (Weapons == 2 && WeaponBought2)
        {
            Slot2Text.text = ("Slot 2 :\nRocket Launcher");
            PlayerPrefs.SetInt("Slot2", 3);
            Bleep.Play();
        }
        else if (Weapons == 2)
        {
            Cancel.Play();
        }

        if (Weapons == 3 && WeaponBought3)
        {
            Slot2Text.text = ("Slot 2 :\nTesla Gun");
            PlayerPrefs.SetInt("Slot2", 4);
            Bleep.Play();
        }
        else if (Weapons == 3)
        {
            Cancel.Play();
        }

        if (Weapons == 4 && WeaponBought4)
        {
            Slot2Text.text = ("Slot 2 :\nDouble Barrel Shotgun");
            PlayerPrefs.SetInt("Slot2", 5);
            Bleep.Play();
        }
        else if (Weapons == 4)
        {
            Cancel.Play();
        }

        // The minigun is code 6, the highest code Start's label table recognises.
        if (Weapons == 5 && WeaponBought5)
        {
            Slot2Text.text = ("Slot 2 :\nMiniGun");
            PlayerPrefs.SetInt("Slot2", 6);
            Bleep.Play();
        }
        else if (Weapons == 5)
        {
            Cancel.Play();
        }
    }

    public void playBleep()
    {
        Bleep.Play();
    }

    /// <summary>
    /// Opens the exit confirmation. Nothing is saved until ExitDesk or ExitMenu runs, and
    /// ExitCancel closes it with state unchanged.
    /// </summary>
    public void ExitGame()
    {
        Exit.SetActive(true);
        ExitPannel.SetActive(true);
        playBleep();
    }

    /// <summary>
    /// Writes the same data as level1, including HealthValue and a Difficulty taken from
    /// LevelDifficulty1, then asks the application to quit. Application.Quit has no effect in the
    /// editor, so there the scene stays open.
    /// </summary>
    public void ExitDesk()
    {
        if (WeaponBought0)
        {
            PlayerPrefs.SetInt("WeaponBought0", 1);
        }

        if (WeaponBought1)
        {
            PlayerPrefs.SetInt("WeaponBought1", 1);
        }

        if (WeaponBought2)
        {
            PlayerPrefs.SetInt("WeaponBought2", 1);
        }

        if (WeaponBought3)
        {
            PlayerPrefs.SetInt("WeaponBought3", 1);
        }

        if (WeaponBought4)
        {
            PlayerPrefs.SetInt("WeaponBought4", 1);
        }

        if (WeaponBought5)
        {
            PlayerPrefs.SetInt("WeaponBought5", 1);
        }

        PlayerPrefs.SetInt("ChainDamage", ChainGunManager.ChainPermDamage);
        PlayerPrefs.SetInt("ChainFireRate", ChainGunManager.ChainPermFireRate);
        PlayerPrefs.SetInt("ChainMultiShot", ChainGunManager.ChainPermMultiShot);

        PlayerPrefs.SetInt("FlameDamage", FlameThrowerManager.FlamePermDamage);
        PlayerPrefs.SetInt("FlameFireRate", FlameThrowerManager.FlamePermFireRate);

        PlayerPrefs.SetInt("RocketDamage", RocketLauncherManager.RocketPermDamage);
        PlayerPrefs.SetInt("RocketFireRate", RocketLauncherManager.RocketPermFireRate);
        PlayerPrefs.SetInt("RocketMultiShot", RocketLauncherManager.RocketPermMultiShot);

        PlayerPrefs.SetInt("TeslaDamage", TeslaGunUpgradeManager.TeslaPermDamage);
        PlayerPrefs.SetInt("TeslaFireRate", TeslaGunUpgradeManager.TeslaPermFireRate);

        PlayerPrefs.SetInt("DoubleDamage", DoubleBarrelUpgradeManager.DoublePermDamage);
        PlayerPrefs.SetInt("DoubleFireRate", DoubleBarrelUpgradeManager.DoublePermFireRate);
        PlayerPrefs.SetInt("DoubleMultiShot", DoubleBarrelUpgradeManager.DoublePermMultiShot);

        PlayerPrefs.SetInt("MiniDamage", MiniGunUpgradeManager.MiniPermDamage);
        PlayerPrefs.SetInt("MiniFireRate", MiniGunUpgradeManager.MiniPermFireRate);
        PlayerPrefs.SetInt("MiniMultiShot", MiniGunUpgradeManager.MiniPermMultiShot);

        // Saving ExtraCash here keeps currency changes from this visit when the game closes from
        // the hub.
        PlayerPrefs.SetInt("Difficulty", LevelDifficulty1);
        PlayerPrefs.SetInt("ExtraCash", Currency);
        PlayerPrefs.SetInt("HealthValue", HealthValue);

        Application.Quit();
        playBleep();
    }

    /// <summary>
    /// Saves exactly what ExitDesk saves, then loads the TitleScreen scene instead of quitting.
    /// </summary>
    public void ExitMenu()
    {
        if (WeaponBought0)
        {
            PlayerPrefs.SetInt("WeaponBought0", 1);
        }

        if (WeaponBought1)
        {
            PlayerPrefs.SetInt("WeaponBought1", 1);
        }

        if (WeaponBought2)
        {
            PlayerPrefs.SetInt("WeaponBought2", 1);
        }

        if (WeaponBought3)
        {
            PlayerPrefs.SetInt("WeaponBought3", 1);
        }

        if (WeaponBought4)
        {
            PlayerPrefs.SetInt("WeaponBought4", 1);
        }

        if (WeaponBought5)
        {
            PlayerPrefs.SetInt("WeaponBought5", 1);
        }

        PlayerPrefs.SetInt("ChainDamage", ChainGunManager.ChainPermDamage);
        PlayerPrefs.SetInt("ChainFireRate", ChainGunManager.ChainPermFireRate);
        PlayerPrefs.SetInt("ChainMultiShot", ChainGunManager.ChainPermMultiShot);

        PlayerPrefs.SetInt("FlameDamage", FlameThrowerManager.FlamePermDamage);
        PlayerPrefs.SetInt("FlameFireRate", FlameThrowerManager.FlamePermFireRate);

        PlayerPrefs.SetInt("RocketDamage", RocketLauncherManager.RocketPermDamage);
        PlayerPrefs.SetInt("RocketFireRate", RocketLauncherManager.RocketPermFireRate);
        PlayerPrefs.SetInt("RocketMultiShot", RocketLauncherManager.RocketPermMultiShot);

        PlayerPrefs.SetInt("TeslaDamage", TeslaGunUpgradeManager.TeslaPermDamage);
        PlayerPrefs.SetInt("TeslaFireRate", TeslaGunUpgradeManager.TeslaPermFireRate);

        PlayerPrefs.SetInt("DoubleDamage", DoubleBarrelUpgradeManager.DoublePermDamage);
        PlayerPrefs.SetInt("DoubleFireRate", DoubleBarrelUpgradeManager.DoublePermFireRate);
        PlayerPrefs.SetInt("DoubleMultiShot", DoubleBarrelUpgradeManager.DoublePermMultiShot);

        PlayerPrefs.SetInt("MiniDamage", MiniGunUpgradeManager.MiniPermDamage);
        PlayerPrefs.SetInt("MiniFireRate", MiniGunUpgradeManager.MiniPermFireRate);
        PlayerPrefs.SetInt("MiniMultiShot", MiniGunUpgradeManager.MiniPermMultiShot);

        PlayerPrefs.SetInt("Difficulty", LevelDifficulty1);
        PlayerPrefs.SetInt("ExtraCash", Currency);
        PlayerPrefs.SetInt("HealthValue", HealthValue);

        // After the load, progress survives only through the PlayerPrefs keys written above and
        // those that HealthBuy, AmmoBuy and the slot methods saved earlier.
        SceneManager.LoadScene("TitleScreen");
        playBleep();
    }

    /// <summary>
    /// Closes the exit confirmation and leaves every saved and in-memory value unchanged.
    /// </summary>
    public void ExitCancel()
    {
        Exit.SetActive(false);
        ExitPannel.SetActive(false);
        playBleep();
    }
}
