/*
 * Runs a weapon upgrade shop for six weapons, chosen by Manager.Weapons from 0 to 5: chain gun,
 * flame thrower, rocket launcher, Tesla gun, double barrel and mini gun. Start loads each weapon's
 * owned damage, fire rate and multishot levels from PlayerPrefs. One shared set of pending levels
 * and a running Cost collect the button presses. Every frame Update shows the higher of the
 * pending and owned levels on three sliders, then lifts the pending levels up to the owned ones.
 * ConfirmButton pays Cost from Manager.Currency and makes the pending levels owned; CloseTab drops
 * the pending levels and Cost and hides the weapon's panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Upgrades : MonoBehaviour
{
    //This is everything needed for making sure nothing is done outside of the shop
    public MidLevelManager Manager;
    public GameObject ButtonUpgrade1, ButtonUpgrade2, ButtonUpgrade3;
    public Text ConfirmText;
    /// <summary>
    /// Running price of all pending levels. It is set back to 0 by a successful ConfirmButton and
    /// by CloseTab, and shown on ConfirmText every frame.
    /// </summary>
    public int Cost = 0;

    //sounds that are played
    public AudioSource Bleep;
    public AudioSource Cancel;
    public AudioSource Cash;

    //objects of the upgrades that are bought
    public GameObject ChainGunPannel;
    public GameObject FlameThrowerPannel;
    public GameObject RocketLauncherPannel;
    public GameObject TeslaGunPannel;
    public GameObject DoubleBarrelPannel;
    public GameObject MiniGunPannel;

    //temperarly values till you retsart or buy
    public int TempDamage;
    public int TempFireRate;
    public int TempMultiShot;

    //Chain gun values , will set up variables for all weapons
    public int ChainPermDamage;
    public int ChainPermFireRate;
    public int ChainPermMultiShot;
    /// <summary>
    /// The same three sliders show whichever weapon Manager.Weapons selects. For the flame thrower
    /// and Tesla gun, MultiShotBar is not written, so it keeps the last value set.
    /// </summary>
    public GameObject DamageBar;
    public GameObject FireRateBar;
    public GameObject MultiShotBar;

    public int FlamePermDamage, FlamePermFireRate;
    public int RocketPermDamage, RocketPermFireRate, RocketPermMultiShot;
    public int TeslaPermDamage, TeslaPermFireRate;
    public int DoublePermDamage, DoublePermFireRate, DoublePermMultiShot;
    public int MiniPermDamage, MiniPermFireRate, MiniPermMultiShot;

    // taking damgage button for chain gun, fo rif statment sets a capp to the values can add any price for updates
    public void ChainDamageButton()
    {
        // Damage stops at 3, and each press below that adds one level and 300 to Cost. Update has
        // already lifted TempDamage to the owned level, so Cost counts only levels beyond it: with
        // owned damage 1, two presses reach 3 for 600, and a third press changes nothing. Bleep
        // plays even at the cap.
        if (TempDamage != 3)
        {
            TempDamage += 1;
            Cost += 300;
        }
        Bleep.Play();
    }
    //fire and rate button
    public void ChainFireRateButton()
    {
        // Fire rate also stops at 3, at 250 per level; with owned level 0, three presses cost 750.
        if (TempFireRate != 3)
        {
            TempFireRate += 1;
            Cost += 250;
        }
        Bleep.Play();
    }
    //multiple shots button
    public void chainMutlishotButton()
    {
        // Multishot stops at 2, at 1000 per level.
        if (TempMultiShot != 2)
        {
            TempMultiShot += 1;
            Cost += 1000;
        }
        Bleep.Play();
    }


    //flamer gun
    public void FlameThrowerButton()
    {
        // The flame thrower uses the same caps of 3, with damage at 160 and fire rate at 240 per
        // level; it has no multishot method.
        if (TempDamage != 3)
        {
            TempDamage += 1;
            Cost += 160;
        }
        Bleep.Play();
    }
    public void FlameThrowerFireRateButton()
    {
        if (TempFireRate != 3)
        {
            TempFireRate += 1;
            Cost += 240;
        }
        Bleep.Play();
    }

    //rocket launcher
    public void RocketDamageButton()
    {
        // Rocket launcher prices per level are damage 160, fire rate 140 and multishot 300, with
        // caps of 3, 3 and 2.
        if (TempDamage != 3)
        {
            TempDamage += 1;
            Cost += 160;
        }
        Bleep.Play();
    }
    public void RocketFireRateButton()
    {
        if (TempFireRate != 3)
        {
            TempFireRate += 1;
            Cost += 140;
        }
        Bleep.Play();
    }
    public void RocketMutlishotButton()
    {
        if (TempMultiShot != 2)
        {
            TempMultiShot += 1;
            Cost += 300;
        }
        Bleep.Play();
    }

    //Tesla gun
    public void TeslaGunButton()
    {
        // Tesla gun prices per level are damage 500 and fire rate 420, both capped at 3, with no
        // multishot.
        if (TempDamage != 3)
        {
            TempDamage += 1;
            Cost += 500;
        }
        Bleep.Play();
    }
    public void TeslaGunFireRateButton()
    {
        if (TempFireRate != 3)
        {
            TempFireRate += 1;
            Cost += 420;
        }
        Bleep.Play();
    }


    //double barrel 
    public void DoubleDamageButton()
    {
        // Double barrel prices per level are damage 500 and fire rate 300, both capped at 3.
        if (TempDamage != 3)
        {
            TempDamage += 1;
            Cost += 500;
        }
        Bleep.Play();
    }
    public void DoubleFireRateButton()
    {
        if (TempFireRate != 3)
        {
            TempFireRate += 1;
            Cost += 300;
        }
        Bleep.Play();
    }
    public void DoubleMutlishotButton()
    {
        // The < 1 test caps double-barrel multishot at a single level, costing 2500.
        if (TempMultiShot < 1)
        {
            TempMultiShot += 1;
            Cost += 2500;
        }
        Bleep.Play();
    }

    //mini gun
    public void MiniDamageButton()
    {
        // Mini gun prices per level are damage 650, fire rate 420 and multishot 2600, with caps of
        // 3, 3 and 2.
        if (TempDamage != 3)
        {
            TempDamage += 1;
            Cost += 650;
        }
        Bleep.Play();
    }
    public void MiniFireRateButton()
    {
        if (TempFireRate != 3)
        {
            TempFireRate += 1;
            Cost += 420;
        }
        Bleep.Play();
    }
    public void MiniMutlishotButton()
    {
        if (TempMultiShot != 2)
        {
            TempMultiShot += 1;
            Cost += 2600;
        }
        Bleep.Play();
    }

    private void Start()
    {
        // GetInt returns 0 for any key never written, so on a fresh save every owned level starts
        // at 0.
        ChainPermDamage = PlayerPrefs.GetInt("ChainDamage");
        ChainPermFireRate = PlayerPrefs.GetInt("ChainFireRate");
        ChainPermMultiShot = PlayerPrefs.GetInt("ChainMultiShot");


        FlamePermDamage = PlayerPrefs.GetInt("FlameDamage");
        FlamePermFireRate = PlayerPrefs.GetInt("FlameFireRate");

        RocketPermDamage = PlayerPrefs.GetInt("RocketDamage");
        RocketPermFireRate = PlayerPrefs.GetInt("RocketFireRate");
        RocketPermMultiShot = PlayerPrefs.GetInt("RocketMultiShot");

        TeslaPermDamage = PlayerPrefs.GetInt("TeslaDamage");
        TeslaPermFireRate = PlayerPrefs.GetInt("TeslaFireRate");

        DoublePermDamage = PlayerPrefs.GetInt("DoubleDamage");
        DoublePermFireRate = PlayerPrefs.GetInt("DoubleFireRate");
        DoublePermMultiShot = PlayerPrefs.GetInt("DoubleMultiShot");

        MiniPermDamage = PlayerPrefs.GetInt("MiniDamage");
        MiniPermFireRate = PlayerPrefs.GetInt("MiniFireRate");
        MiniPermMultiShot = PlayerPrefs.GetInt("MiniMultiShot");
    }
    void Update()
    {
        // Rebuilt every frame; with Cost 850 it reads "Confirm - 850 $ ".
        ConfirmText.text = "Confirm - " + Cost + " $ ";

        // Each slider shows the higher of the pending and owned levels, so a bought level is never
        // drawn lower than it is owned. For example, with owned damage 2 and pending damage 3, the
        // bar shows 3.
        if (Manager.Weapons == 0) //chain gun
        {
            // Each bar object needs a Slider component; without one, Damage is null and the next
            // access throws.
            Slider Damage = DamageBar.GetComponent<Slider>();

            if(TempDamage > ChainPermDamage)
            {
                Damage.value = TempDamage;
            }
            else
            {
                Damage.value = ChainPermDamage;
            }

            Slider FireRate = FireRateBar.GetComponent<Slider>();
            
            if (TempFireRate > ChainPermFireRate)
            {
                FireRate.value = TempFireRate;
            }
            else
            {
                FireRate.value = ChainPermFireRate;
            }

            Slider MultiShot = MultiShotBar.GetComponent<Slider>();

            if (TempMultiShot > ChainPermMultiShot)
            {
                MultiShot.value = TempMultiShot;
            }
            else
            {
                MultiShot.value = ChainPermMultiShot;
            }
        }//if(manager.Weapons == 0)
        else if (Manager.Weapons == 1) //flame thrower
        {
            // The flame thrower has only damage and fire rate, so MultiShotBar is left as it was.
            Slider Damage = DamageBar.GetComponent<Slider>();

            if (TempDamage > FlamePermDamage)
            {
                Damage.value = TempDamage;
            }
            else
            {
                Damage.value = FlamePermDamage;
            }

            Slider FireRate = FireRateBar.GetComponent<Slider>();

            if (TempFireRate > FlamePermFireRate)
            {
                FireRate.value = TempFireRate;
            }
            else
            {
                FireRate.value = FlamePermFireRate;
            }
        }//else if (weapons == 1)
        else if (Manager.Weapons == 2) //rocket launcher
        {
            Slider Damage = DamageBar.GetComponent<Slider>();

            if (TempDamage > RocketPermDamage)
            {
                Damage.value = TempDamage;
            }
            else
            {
                Damage.value = RocketPermDamage;
            }

            Slider FireRate = FireRateBar.GetComponent<Slider>();

            if (TempFireRate > RocketPermFireRate)
            {
                FireRate.value = TempFireRate;
            }
            else
            {
                FireRate.value = RocketPermFireRate;
            }

            Slider MultiShot = MultiShotBar.GetComponent<Slider>();

            if (TempMultiShot > RocketPermMultiShot)
            {
                MultiShot.value = TempMultiShot;
            }
            else
            {
                MultiShot.value = RocketPermMultiShot;
            }
        }//else if (weapons == 2)
        else if (Manager.Weapons == 3) //Tesla Gun
        {
            Slider Damage = DamageBar.GetComponent<Slider>();

            if (TempDamage > TeslaPermDamage)
            {
                Damage.value = TempDamage;
            }
            else
            {
                Damage.value = TeslaPermDamage;
            }

            Slider FireRate = FireRateBar.GetComponent<Slider>();

            if (TempFireRate > TeslaPermFireRate)
            {
                FireRate.value = TempFireRate;
            }
            else
            {
                FireRate.value = TeslaPermFireRate;
            }
        }//else if (weapons == 3)
        else if (Manager.Weapons == 4) //double barrel
        {
            Slider Damage = DamageBar.GetComponent<Slider>();

            if (TempDamage > DoublePermDamage)
            {
                Damage.value = TempDamage;
            }
            else
            {
                Damage.value = DoublePermDamage;
            }

            Slider FireRate = FireRateBar.GetComponent<Slider>();

            if (TempFireRate > DoublePermFireRate)
            {
                FireRate.value = TempFireRate;
            }
            else
            {
                FireRate.value = DoublePermFireRate;
            }

            Slider MultiShot = MultiShotBar.GetComponent<Slider>();

            if (TempMultiShot > DoublePermMultiShot)
            {
                MultiShot.value = TempMultiShot;
            }
            else
            {
                MultiShot.value = DoublePermMultiShot;
            }
        }//else if (weapons == 4)
        else if (Manager.Weapons == 5) //mini gun
        {
            Slider Damage = DamageBar.GetComponent<Slider>();

            if (TempDamage > MiniPermDamage)
            {
                Damage.value = TempDamage;
            }
            else
            {
                Damage.value = MiniPermDamage;
            }

            Slider FireRate = FireRateBar.GetComponent<Slider>();

            if (TempFireRate > MiniPermFireRate)
            {
                FireRate.value = TempFireRate;
            }
            else
            {
                FireRate.value = MiniPermFireRate;
            }

            Slider MultiShot = MultiShotBar.GetComponent<Slider>();

            if (TempMultiShot > MiniPermMultiShot)
            {
                MultiShot.value = TempMultiShot;
            }
            else
            {
                MultiShot.value = MiniPermMultiShot;
            }
        }//else if (weapons == 5)


        // This second pass raises the pending levels to the owned ones for the weapon shown. The
        // next button press then starts from the owned level, and ConfirmButton's change test
        // compares like with like. Pending values above the owned level are left alone.
        if (Manager.Weapons == 0) //chain gun
        {

            if (ChainPermDamage > TempDamage)
            {
                TempDamage = ChainPermDamage;
            }

            if (ChainPermFireRate > TempFireRate)
            {
                TempFireRate = ChainPermFireRate;
            }

            // Multishot is raised only for the weapons that have it: chain gun, rocket launcher,
            // double barrel and mini gun.
            if (ChainPermMultiShot > TempMultiShot)
            {
                TempMultiShot = ChainPermMultiShot;
            }
        }//if(manager.Weapons == 0)
        else if (Manager.Weapons == 1) //flame thrower
        {

            if (FlamePermDamage > TempDamage)
            {
                TempDamage = FlamePermDamage;
            }

            if (FlamePermFireRate > TempFireRate)
            {
                TempFireRate = FlamePermFireRate;
            }

        }//else if (weapons == 1)
        else if (Manager.Weapons == 2) //rocket launcher
        {
            if (RocketPermDamage > TempDamage)
            {
                TempDamage = RocketPermDamage;
            }

            if (RocketPermFireRate > TempFireRate)
            {
                TempFireRate = RocketPermFireRate;
            }

            if (RocketPermMultiShot > TempMultiShot)
            {
                TempMultiShot = RocketPermMultiShot;
            }
        }//else if (weapons == 2)
        else if (Manager.Weapons == 3) //Tesla Gun
        {
            if (TeslaPermDamage > TempDamage)
            {
                TempDamage = TeslaPermDamage;
            }

            if (TeslaPermFireRate > TempFireRate)
            {
                TempFireRate = TeslaPermFireRate;
            }
        }//else if (weapons == 3)
        else if (Manager.Weapons == 4) //double barrel
        {
            if (DoublePermDamage > TempDamage)
            {
                TempDamage = DoublePermDamage;
            }

            if (DoublePermFireRate > TempFireRate)
            {
                TempFireRate = DoublePermFireRate;
            }

            if (DoublePermMultiShot > TempMultiShot)
            {
                TempMultiShot = DoublePermMultiShot;
            }
        }//else if (weapons == 4)
        else if (Manager.Weapons == 5) //mini gun
        {
            if (MiniPermDamage > TempDamage)
            {
                TempDamage = MiniPermDamage;
            }

            if (MiniPermFireRate > TempFireRate)
            {
                TempFireRate = MiniPermFireRate;
            }

            if (MiniPermMultiShot > TempMultiShot)
            {
                TempMultiShot = MiniPermMultiShot;
            }
        }//else if (weapons == 5)
    }

    //this is to can onlt press buttons in the shop and also for values to stay the same and not vary
    // Pending levels drop to 0, and Update lifts them to the owned levels of the weapon shown next.
    public void CloseTab()
    {
        // Every branch does the same reset, calls Manager.playBleep and hides the panel for its
        // weapon. The flame thrower and Tesla gun branches leave TempMultiShot as it is. With
        // Weapons outside 0 to 5, nothing happens.
        if (Manager.Weapons == 0)//chain gun
        {
            Manager.UpgradePannel = false;

            TempDamage = 0;
            TempFireRate = 0;
            TempMultiShot = 0;
            Cost = 0;

            Manager.playBleep();
            ChainGunPannel.SetActive(false);
        }//if(manager.weapons == 0)
        else if (Manager.Weapons == 1)//flame thrower
        {
            Manager.UpgradePannel = false;

            TempDamage = 0;
            TempFireRate = 0;
            Cost = 0;

            Manager.playBleep();
            FlameThrowerPannel.SetActive(false);
        }//else if (manager.weapons == 1)
        else if (Manager.Weapons == 2) // rocket launcher
        {
            Manager.UpgradePannel = false;

            TempDamage = 0;
            TempFireRate = 0;
            TempMultiShot = 0;
            Cost = 0;

            Manager.playBleep();
            RocketLauncherPannel.SetActive(false);
        }//else if (manager.weapons == 2)
        else if (Manager.Weapons == 3)//Tesla Gun
        {
            Manager.UpgradePannel = false;

            TempDamage = 0;
            TempFireRate = 0;
            Cost = 0;

            Manager.playBleep();
            TeslaGunPannel.SetActive(false);
        }//else if (manager.weapons == 3)
        else if (Manager.Weapons == 4)//double barrel
        {
            Manager.UpgradePannel = false;

            TempDamage = 0;
            TempFireRate = 0;
            TempMultiShot = 0;
            Cost = 0;

            Manager.playBleep();
            DoubleBarrelPannel.SetActive(false);
        }//else if (manager.weapons == 4)
        else if (Manager.Weapons == 5)//mini gun
        {
            Manager.UpgradePannel = false;

            TempDamage = 0;
            TempFireRate = 0;
            TempMultiShot = 0;
            Cost = 0;

            Manager.playBleep();
            MiniGunPannel.SetActive(false);
        }
    }

    //when confirm the values are permentatly saved where cant be changed until confirm button again, also to pay for the upgrades.
    public void ConfirmButton()
    {
        
            // A purchase needs Currency of at least Cost and at least one pending level that
            // differs from the owned one; otherwise Cancel plays and nothing changes. Example:
            // Currency 1000, owned damage 1, pending damage 3 and Cost 600 leave Currency at 400,
            // owned damage 3 and Cost 0.
            if (Manager.Weapons == 0)
            {
                if (Manager.Currency >= Cost
                    && (TempDamage != ChainPermDamage || TempFireRate != ChainPermFireRate || TempMultiShot != ChainPermMultiShot))
                {
                    Manager.Currency -= Cost;
                    // After these copies the pending levels equal the owned ones, so pressing
                    // Confirm again without new presses fails the change test and plays Cancel.
                    ChainPermDamage = TempDamage;
                    ChainPermFireRate = TempFireRate;
                    ChainPermMultiShot = TempMultiShot;
                    Cost = 0;
                    // Cash plays only on a completed purchase; Cancel covers both too little
                    // Currency and no change.
                    Cash.Play();
                }
                else
                    Cancel.Play();
            }

            // These are separate ifs rather than else-ifs, but only the branch matching
            // Manager.Weapons runs, because the check above does not change Weapons.
            if (Manager.Weapons == 1)
            {
                // The flame thrower has only two levels, so multishot is left out of both the test
                // and the copy.
                if (Manager.Currency >= Cost && (TempDamage != FlamePermDamage || TempFireRate != FlamePermFireRate))
                {
                    Manager.Currency -= Cost;
                    FlamePermDamage = TempDamage;
                    FlamePermFireRate = TempFireRate;
                    Cost = 0;
                    Cash.Play();
                }
                else
                    Cancel.Play();
            }

            if (Manager.Weapons == 2)
            {
                if (Manager.Currency >= Cost
                    && (TempDamage != RocketPermDamage || TempFireRate != RocketPermFireRate || TempMultiShot != RocketPermMultiShot))
                {
                    Manager.Currency -= Cost;
                    RocketPermDamage = TempDamage;
                    RocketPermFireRate = TempFireRate;
                    RocketPermMultiShot = TempMultiShot;
                    Cost = 0;
                    Cash.Play();
                }
                else
                    Cancel.Play();
            }

            if (Manager.Weapons == 3)
            {
                // The Tesla gun also compares and copies only damage and fire rate.
                if (Manager.Currency >= Cost && (TempDamage != TeslaPermDamage || TempFireRate != TeslaPermFireRate))
                {
                    Manager.Currency -= Cost;
                    TeslaPermDamage = TempDamage;
                    TeslaPermFireRate = TempFireRate;
                    Cost = 0;
                    Cash.Play();
                }
                else
                    Cancel.Play();
            }

            if (Manager.Weapons == 4)
            {
                // The same three-level test as the chain gun, checked against the double barrel's
                // owned levels.
                if (Manager.Currency >= Cost
                    && (TempDamage != DoublePermDamage || TempFireRate != DoublePermFireRate || TempMultiShot != DoublePermMultiShot))
                {
                    Manager.Currency -= Cost;
                    DoublePermDamage = TempDamage;
                    DoublePermFireRate = TempFireRate;
                    DoublePermMultiShot = TempMultiShot;
                    Cost = 0;
                    Cash.Play();
                }
                else
                    Cancel.Play();
            }

            if (Manager.Weapons == 5)
            {
                // The mini gun uses the same three-level test against its own owned levels.
                if (Manager.Currency >= Cost
                    && (TempDamage != MiniPermDamage || TempFireRate != MiniPermFireRate || TempMultiShot != MiniPermMultiShot))
                {
                    Manager.Currency -= Cost;
                    MiniPermDamage = TempDamage;
                    MiniPermFireRate = TempFireRate;
                    MiniPermMultiShot = TempMultiShot;
                    Cost = 0;
                    Cash.Play();
                }
                else
                    Cancel.Play();
            }
        
    }
}
