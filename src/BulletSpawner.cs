/*
 * Runs the player's six weapons as one Unity component. Awake sets ammo caps from the saved
 * "AmmoValue" level and the starting weapon from the saved "Slot1" code. Then, while
 * UIManager.StartPlayer is true, Update reads the swap keys and fires the weapon named by
 * WeaponChosen; on every frame it also refreshes the ammo text, clamps counts to caps and reads
 * fire intervals from PowerUps levels. All weapons share the Shoot flag: a shot clears it and an
 * EnableShooting coroutine sets it again after that weapon's interval. Other coroutines space out
 * multi-shot volleys, re-arm the flame and electric sounds, and wind up the minigun before it may
 * fire.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Projectiles are spawned with Instantiate(prefab, parent), so each one starts as a child of the
/// spawn Transform it is given.
/// </summary>
public class BulletSpawner : MonoBehaviour
{

    /// <summary>
    /// Chain gun prefab, spawned once per bullet, including each bullet of a multi-shot volley.
    /// </summary>
    public GameObject Bullet;
    /// <summary>
    /// Rocket prefab, spawned once per launcher pull, or two or three times per pull with the
    /// rocket multi-shot power-up.
    /// </summary>
    public GameObject MissleBullet;

    /// <summary>
    /// World position of BulletSpawn as read in Awake, combined there into Spawn.
    /// </summary>
    float x;
    float y;
    float z;


    /// <summary>
    /// World position of RocketSpawn as read in Awake, combined there into Rocketspawn1.
    /// </summary>
    float x1;
    float y1;
    float z1;

    Vector3 Spawn;
    Vector3 Rocketspawn1;

    /// <summary>
    /// Kicked once per trigger pull of every weapon, and a second time when the upgraded double
    /// barrel fires its second barrel.
    /// </summary>
    public GunRecoil recoil;
    /// <summary>
    /// Shot sound for the chain gun and the rocket launcher; a chain gun volley plays it once per
    /// bullet, a rocket volley only once.
    /// </summary>
    public AudioSource Fire;

    /// <summary>
    /// Read every frame for each weapon's multi-shot and fire-rate levels; these fields are
    /// compared as level numbers, not as on/off flags.
    /// </summary>
    public PowerUpManager PowerUps;
    /// <summary>
    /// Swapping and firing happen only while StartPlayer is true; the ammo text, caps and fire
    /// rates update on every frame regardless.
    /// </summary>
    public UIManager UIManager;

    /// <summary>
    /// Shared cooldown gate for every weapon: each shot sets it false, and that weapon's
    /// EnableShooting coroutine sets it true after the interval in force when the shot was fired. A
    /// swap during a cooldown therefore waits out the old weapon's interval, for example up to 1 s
    /// after a rocket.
    /// </summary>
    bool Shoot = true;

    /// <summary>
    /// Selected weapon: 0 chain gun, 1 rocket launcher, 2 flame thrower, 3 electric gun, 4 double
    /// barrel, 5 minigun. The saved slot codes are numbered differently: code 2 is the flame
    /// thrower and code 3 the rocket launcher.
    /// </summary>
    public int WeaponChosen;
    /// <summary>
    /// Chain gun cap and starting count; Awake overwrites it from the saved ammo level.
    /// </summary>
    int BulletCap = 240;
    /// <summary>
    /// Seconds between chain gun shots; Update sets it each frame from
    /// PowerUps.ChainFireRateIncrease, from 0.15 at level 1 down to 0.10 at level 3.
    /// </summary>
    float Speed0 = 0.15f;
    public int Damage01 = 1;
    public int Damage02 = 2;
    public int Damage03 = 2;
    public int Damage04 = 3;


    /// <summary>
    /// Rocket cap; the initializer 10 survives only when the saved ammo level is outside 0 to 6,
    /// because level 0 sets 5.
    /// </summary>
    int RocketCap = 10;
    /// <summary>
    /// Seconds between rockets, from 1 down to 0.80 across the RocketFireRateIncrease levels.
    /// </summary>
    float Speed1 = 1f;
    public int Damage11 = 7;
    public int Damage12 = 8;
    public int Damage13 = 9;
    public int Damage14 = 10;

    /// <summary>
    /// Copy of the saved Slot1 code, so the game starts on whatever weapon slot 1 holds.
    /// </summary>
    int WeaponStart;

    /// <summary>
    /// Saved weapon codes 1 to 6 for the two slots: key 1 picks Slot1's weapon and key 2 picks
    /// Slot2's. A code outside 1 to 6 makes that key do nothing.
    /// </summary>
    int Slot1;
    int Slot2;




    public Animator AnimChainGun;
    public SkinnedMeshRenderer MeshChainGun;
    /// <summary>
    /// Current chain gun ammo; it is public, and Update clamps it to BulletCap on every frame.
    /// </summary>
    [HideInInspector]
    public int ChainGunBullets;
    /// <summary>
    /// Spawn point for single chain gun shots and for the third bullet of a level 2 volley; Awake
    /// reads its position once.
    /// </summary>
    public Transform BulletSpawn;
    /// <summary>
    /// First bullet of a chain gun multi-shot volley; BulletSpawn2 takes the second bullet 0.075 s
    /// later.
    /// </summary>
    public Transform BulletSpawn1;
    public Transform BulletSpawn2;
    /// <summary>
    /// While this is false, every frame with the launcher selected sets the Equiped animator bool
    /// and starts another EquipRocket coroutine.
    /// </summary>
    bool RocketEquiped;
    public SkinnedMeshRenderer MeshRocketLauncher;
    public Animator AnimRocketLauncher;
    [HideInInspector]
    public int RocketLauncherBullets;
    /// <summary>
    /// Every rocket, single or from a volley, leaves from this point.
    /// </summary>
    public Transform RocketSpawn;
    public Transform RocketSpawn1;
    public Transform RocketSpawn2;





    /// <summary>
    /// Flame ammo cap, 100 to 400 by saved level; each flame shot spends one unit.
    /// </summary>
    int FlameThrowerBulletsCap = 100;
    /// <summary>
    /// Seconds between flame shots, from 0.3 down to 0.2 across the FlameFireRateIncrease levels.
    /// </summary>
    float Speed2 = 0.3f;
    /// <summary>
    /// Gate for the flame sound: it is cleared when the sound starts and set again 0.6 s later by
    /// FlameThrowerSound, so the sound restarts at most every 0.6 s however fast the flame fires.
    /// </summary>
    bool PlaySound = true;
    public int Damage21 = 8;
    public int Damage22 = 10;
    public int Damage23 = 14;
    public int Damage24 = 17;
    public MeshRenderer FlameThrowerRenderer;
    [HideInInspector]
    public int FlameThrowerBullets;
    public AudioSource FlameSound;
    public ParticleSystem Flame;
    public GameObject FlameThrowerBullet;
    public Transform FlameTarget;




    /// <summary>
    /// Electric ammo cap, 50 to 400 by saved level.
    /// </summary>
    int ElectricGunBulletsCap = 50;
    /// <summary>
    /// Electric interval; it starts at 0.3, but ElectricFireRate levels 1, 2 and 3 set 0.4, 0.2 and
    /// 0.13, so level 1 fires slower than the starting value.
    /// </summary>
    float Speed3 = 0.3f;
    /// <summary>
    /// Gate for the electric sound, re-armed 0.6 s after each start by ElectricitySound, the same
    /// scheme as PlaySound.
    /// </summary>
    bool PlaySound3 = true;
    public int Damage31 = 15;
    public int Damage32 = 18;
    public int Damage33 = 21;
    public int Damage34 = 28;
    public MeshRenderer ElectricGunRenderer;
    [HideInInspector]
    public int ElectricGunBullets;
    public AudioSource ElectricSound;
    public ParticleSystem Electricity;
    public GameObject ElectricityBullet;
    public Transform ElectricityTarget;




    /// <summary>
    /// Double barrel shells, spent one per barrel fired; Update clamps the count to this cap.
    /// </summary>
    int DoubleBarrelBulletsCap = 32;
    /// <summary>
    /// Double barrel interval: 0.9, 0.7 or 0.3 s at DoubleBarrelFireRate levels 1, 2 and 3.
    /// </summary>
    float speed4 = 0.7f;
    public int Damage41 = 8;
    public int Damage42 = 13;
    public int Damage43 = 16;
    public int Damage44 = 25;
    /// <summary>
    /// Renderer1 shows the gun; Renderer2 is switched on only when DoubleBarrelMultiShot is 1.
    /// </summary>
    public MeshRenderer DoubleBarrelRenderer1;
    public MeshRenderer DoubleBarrelRenderer2;
    [HideInInspector]
    public int DoubleBarrelBullets;
    public AudioSource DoubleBarrelSound;
    public GameObject DoubleBarrelBullet;
    /// <summary>
    /// Barrel one always fires its six pellets from DoubleBarrelTarget1; barrel two, in the
    /// upgraded volley, fires its six from DoubleBarrelTarget2.
    /// </summary>
    public Transform DoubleBarrelTarget1;
    public Transform DoubleBarrelTarget2;


    



    /// <summary>
    /// Minigun ammo cap, 300 to 1000 by saved level.
    /// </summary>
    int MiniGunBulletsCap = 300;
    /// <summary>
    /// Minigun interval, down to 0.02 s at MiniGunFireRate 3. Because shots come from Update, at
    /// most one fires per frame, so near that value the frame rate also limits the fire rate.
    /// </summary>
    float speed5 = 0.05f;
    /// <summary>
    /// Lets the wind-up sound play once per spin-up; it is set true again on release.
    /// </summary>
    bool StartUpPlay = true;
    public int Damage51 = 6;
    public int Damage52 = 8;
    public int Damage53 = 10;
    public int Damage54 = 17;
    public Animator AnimMiniGun;
    public SkinnedMeshRenderer MiniGunRenderer1;
    [HideInInspector]
    public int MiniGunBullets;
    public AudioSource MiniGunSoundWindUp;
    public AudioSource MiniGunSoundFire;
    public AudioSource MiniGunSoundWindDown;
    public GameObject MiniGunBullet;
    /// <summary>
    /// Minigun volley points: Target1 takes single shots and the first bullet of a volley, Target2
    /// the second 0.15 s later, and Target3 a third after another 0.15 s, only when
    /// MiniGunMultiShot is 2.
    /// </summary>
    public Transform MiniGunTarget1;
    public Transform MiniGunTarget2;
    public Transform MiniGunTarget3;
    /// <summary>
    /// Set by DelayMiniGun after 0.4 s of holding; minigun shots require it, and only a release
    /// while the minigun is selected clears it.
    /// </summary>
    bool MiniGunIsFiring;
    // The wind-up of the press that is held; a release stops it.
    Coroutine MiniGunWindUp;



    /// <summary>
    /// Ammo readout in the form "current / cap" for the selected weapon.
    /// </summary>
    public Text Bullets;


    /// <summary>
    /// Reads the saved settings and shows the starting weapon, so BulletSpawn, RocketSpawn,
    /// PowerUps and every renderer must be assigned. PlayerPrefs.GetInt returns 0 for a missing
    /// key, so a first run gets ammo level 0 and matches no starting-weapon branch.
    /// </summary>
    void Awake()
    {
        x = BulletSpawn.position.x;
        y = BulletSpawn.position.y;
        z = BulletSpawn.position.z;

        x1 = RocketSpawn.position.x;
        y1 = RocketSpawn.position.y;
        z1 = RocketSpawn.position.z;



        // An ammo level from 0 to 6 sets every cap at once; for example, level 3 gives 500 chain,
        // 8 rockets, 300 flame, 250 electric, 52 shells and 500 minigun. Any other value keeps the
        // initializers 240, 10, 100, 50, 32 and 300.
        int Ammo = PlayerPrefs.GetInt("AmmoValue");

        if (Ammo == 0)
        {
            BulletCap = 240;
            RocketCap = 5;
            FlameThrowerBulletsCap = 100;
            ElectricGunBulletsCap = 50;
            DoubleBarrelBulletsCap = 32;
            MiniGunBulletsCap = 300;
        }
        else if (Ammo == 1)
        {
            BulletCap = 400;
            RocketCap = 6;
            FlameThrowerBulletsCap = 200;
            ElectricGunBulletsCap = 100;
            DoubleBarrelBulletsCap = 42;
            MiniGunBulletsCap = 400;
        }
        else if (Ammo == 2)
        {
            BulletCap = 450;
            RocketCap = 7;
            FlameThrowerBulletsCap = 250;
            ElectricGunBulletsCap = 150;
            DoubleBarrelBulletsCap = 47;
            MiniGunBulletsCap = 450;
        }
        else if (Ammo == 3)
        {
            BulletCap = 500;
            RocketCap = 8;
            FlameThrowerBulletsCap = 300;
            ElectricGunBulletsCap = 250;
            DoubleBarrelBulletsCap = 52;
            MiniGunBulletsCap = 500;
        }
        else if (Ammo == 4)
        {
            BulletCap = 600;
            RocketCap = 9;
            FlameThrowerBulletsCap = 330;
            ElectricGunBulletsCap = 280;
            DoubleBarrelBulletsCap = 55;
            MiniGunBulletsCap = 550;
        }
        else if (Ammo == 5)
        {
            BulletCap = 650;
            RocketCap = 10;
            FlameThrowerBulletsCap = 380;
            ElectricGunBulletsCap = 300;
            DoubleBarrelBulletsCap = 58;
            MiniGunBulletsCap = 580;
        }
        else if (Ammo == 6)
        {
            BulletCap = 1000;
            RocketCap = 12;
            FlameThrowerBulletsCap = 400;
            ElectricGunBulletsCap = 400;
            DoubleBarrelBulletsCap = 100;
            MiniGunBulletsCap = 1000;
        }


        // Every weapon starts full, at its cap.
        ChainGunBullets = BulletCap;
        FlameThrowerBullets = FlameThrowerBulletsCap;
        ElectricGunBullets = ElectricGunBulletsCap;
        DoubleBarrelBullets = DoubleBarrelBulletsCap;
        MiniGunBullets = MiniGunBulletsCap;
        RocketLauncherBullets = RocketCap;

        Spawn = new Vector3(x, y, z);
        Rocketspawn1 = new Vector3(x1, y1, z1);


        Slot1 = PlayerPrefs.GetInt("Slot1");
        Slot2 = PlayerPrefs.GetInt("Slot2");

        // The starting weapon follows slot 1. A code outside 1 to 6 matches no branch and leaves
        // WeaponChosen and the renderers as they were set in the scene.
        WeaponStart = PlayerPrefs.GetInt("Slot1");

        // Each branch sets WeaponChosen for its slot code and enables only that weapon's mesh;
        // code 1 maps to the chain gun, WeaponChosen 0.
        if (WeaponStart == 1)
        {
            WeaponChosen = 0;
            MiniGunRenderer1.enabled = false;
            MeshChainGun.enabled = true;
            MeshRocketLauncher.enabled = false;
            FlameThrowerRenderer.enabled = false;
            ElectricGunRenderer.enabled = false;
            DoubleBarrelRenderer1.enabled = false;
            DoubleBarrelRenderer2.enabled = false;


            if (PowerUps.DoubleBarrelMultiShot == 1)
            {
                DoubleBarrelRenderer2.enabled = false;
            }



            // These key checks read input once, while the object loads; holding u at that moment
            // leaves the starting weapon hidden in every branch.
            if (Input.GetKey("u"))
            {
                if (MeshChainGun.enabled == true)
                {
                    MeshChainGun.enabled = false;
                }

            }

        }
        
        
        else if (WeaponStart == 2)
        {
            // Slot code 2 is the flame thrower, WeaponChosen 2.
            WeaponChosen = 2;
            MiniGunRenderer1.enabled = false;
            MeshChainGun.enabled = false;
            MeshRocketLauncher.enabled = false;
            FlameThrowerRenderer.enabled = true;
            ElectricGunRenderer.enabled = false;
            DoubleBarrelRenderer1.enabled = false;
            DoubleBarrelRenderer2.enabled = false;


            if (PowerUps.DoubleBarrelMultiShot == 1)
            {
                DoubleBarrelRenderer2.enabled = false;
            }


            if (Input.GetKey("u"))
            {
                if (FlameThrowerRenderer.enabled == true)
                {
                    FlameThrowerRenderer.enabled = false;
                }

            }
        }
        else if (WeaponStart == 3)
        {
            // Slot code 3 maps to WeaponChosen 1, the rocket launcher.
            WeaponChosen = 1;
            MiniGunRenderer1.enabled = false;
            MeshChainGun.enabled = false;
            MeshRocketLauncher.enabled = true;
            FlameThrowerRenderer.enabled = false;
            ElectricGunRenderer.enabled = false;
            DoubleBarrelRenderer1.enabled = false;
            DoubleBarrelRenderer2.enabled = false;


            if (PowerUps.DoubleBarrelMultiShot == 1)
            {
                DoubleBarrelRenderer2.enabled = false;
            }



            if (Input.GetKey("u"))
            {
                if (MeshRocketLauncher.enabled == true)
                {
                    MeshRocketLauncher.enabled = false;
                    // Returning here ends Awake with the launcher hidden, so the check below
                    // cannot show it again in the same call.
                    return;
                }

            }


            if (Input.GetKey("u"))
            {
                if (MeshRocketLauncher.enabled == false)
                {
                    MeshRocketLauncher.enabled = true;
                }

            }
        }
        else if (WeaponStart == 4)
        {
            // Slot code 4 maps to WeaponChosen 3, the electric gun.
            WeaponChosen = 3;
            MiniGunRenderer1.enabled = false;
            ElectricGunRenderer.enabled = true;
            MeshChainGun.enabled = false;
            FlameThrowerRenderer.enabled = false;
            MeshRocketLauncher.enabled = false;
            DoubleBarrelRenderer1.enabled = false;
            DoubleBarrelRenderer2.enabled = false;


            if (PowerUps.DoubleBarrelMultiShot == 1)
            {
                DoubleBarrelRenderer2.enabled = false;
            }


            if (Input.GetKey("u"))
            {
                if (ElectricGunRenderer.enabled == true)
                {
                    ElectricGunRenderer.enabled = false;
                    return;
                }

            }


            if (Input.GetKey("u"))
            {
                if (ElectricGunRenderer.enabled == false)
                {
                    ElectricGunRenderer.enabled = true;
                }

            }
        }
        else if (WeaponStart == 5)
        {
            // Slot code 5 maps to WeaponChosen 4, the double barrel; the second barrel mesh shows
            // only with the multi-shot upgrade.
            WeaponChosen = 4;
            MiniGunRenderer1.enabled = false;
            ElectricGunRenderer.enabled = false;
            MeshChainGun.enabled = false;
            FlameThrowerRenderer.enabled = false;
            MeshRocketLauncher.enabled = false;
            DoubleBarrelRenderer1.enabled = true;



            if (PowerUps.DoubleBarrelMultiShot == 1)
            {
                DoubleBarrelRenderer2.enabled = true;
            }
            


            if (Input.GetKey("u"))
            {
                if (DoubleBarrelRenderer1.enabled == true)
                {
                    DoubleBarrelRenderer1.enabled = false;
                    DoubleBarrelRenderer2.enabled = false;
                }

            }
        }
        else if (WeaponStart == 6)
        {
            // Slot code 6 maps to WeaponChosen 5, the minigun.
            WeaponChosen = 5;
            MiniGunRenderer1.enabled = true;
            ElectricGunRenderer.enabled = false;
            MeshChainGun.enabled = false;
            FlameThrowerRenderer.enabled = false;
            MeshRocketLauncher.enabled = false;
            DoubleBarrelRenderer1.enabled = false;
            DoubleBarrelRenderer2.enabled = false;


            if (PowerUps.DoubleBarrelMultiShot == 1)
            {
                DoubleBarrelRenderer2.enabled = false;
            }


            if (Input.GetKey("u"))
            {
                if (MiniGunRenderer1.enabled == true)
                {
                    MiniGunRenderer1.enabled = false;
                }

            }
        }







    }


    /// <summary>
    /// Start runs after the Awake of every object, so it repeats the second-barrel check here in
    /// case DoubleBarrelMultiShot was set during another object's Awake.
    /// </summary>
    void Start()
    {
        if (WeaponStart == 5)
        {
            if (PowerUps.DoubleBarrelMultiShot == 1)
            {
                DoubleBarrelRenderer2.enabled = true;
            }
        }



   
    }
	

	/// <summary>
	/// Within a frame the order is swap keys, then firing for the chosen weapon, then the text,
	/// then clamping, then the fire-rate refresh. A rate change therefore applies from the next
	/// shot's cooldown onward.
	/// </summary>
	void Update ()
    {






        

        if (UIManager.StartPlayer == true)
        {
            //SWAP -----------------------------------

            if (Input.GetKey("1") && Slot1 == 1)
            {
                // GetKey is true on every frame the key is held, so this selection is applied
                // again each frame; each branch hides every other weapon mesh.
                WeaponChosen = 0;
                MiniGunRenderer1.enabled = false;
                MeshChainGun.enabled = true;
                MeshRocketLauncher.enabled = false;
                FlameThrowerRenderer.enabled = false;
                ElectricGunRenderer.enabled = false;
                DoubleBarrelRenderer1.enabled = false;
                DoubleBarrelRenderer2.enabled = false;

                if (PowerUps.DoubleBarrelMultiShot == 1)
                {
                    DoubleBarrelRenderer2.enabled = false;
                }

            }
            else if (Input.GetKey("1") && Slot1 == 3)
            {
                // Slot code 3 selects the rocket launcher, WeaponChosen 1.
                WeaponChosen = 1;
                MiniGunRenderer1.enabled = false;
                MeshChainGun.enabled = false;
                MeshRocketLauncher.enabled = true;
                FlameThrowerRenderer.enabled = false;
                ElectricGunRenderer.enabled = false;
                DoubleBarrelRenderer1.enabled = false;
                DoubleBarrelRenderer2.enabled = false;

                if (PowerUps.DoubleBarrelMultiShot == 1)
                {
                    DoubleBarrelRenderer2.enabled = false;
                }
            }
            else if (Input.GetKey("1") && Slot1 == 2)
            {
                WeaponChosen = 2;
                MiniGunRenderer1.enabled = false;
                MeshChainGun.enabled = false;
                MeshRocketLauncher.enabled = false;
                FlameThrowerRenderer.enabled = true;
                ElectricGunRenderer.enabled = false;
                DoubleBarrelRenderer1.enabled = false;
                DoubleBarrelRenderer2.enabled = false;

                if (PowerUps.DoubleBarrelMultiShot == 1)
                {
                    DoubleBarrelRenderer2.enabled = false;
                }
            }
            else if (Input.GetKey("1") && Slot1 == 4)
            {
                WeaponChosen = 3;
                MiniGunRenderer1.enabled = false;
                ElectricGunRenderer.enabled = true;
                MeshChainGun.enabled = false;
                FlameThrowerRenderer.enabled = false;
                MeshRocketLauncher.enabled = false;
                DoubleBarrelRenderer1.enabled = false;
                DoubleBarrelRenderer2.enabled = false;

                if (PowerUps.DoubleBarrelMultiShot == 1)
                {
                    DoubleBarrelRenderer2.enabled = false;
                }
            }
            else if (Input.GetKey("1") && Slot1 == 5)
            {
                WeaponChosen = 4;
                MiniGunRenderer1.enabled = false;
                ElectricGunRenderer.enabled = false;
                MeshChainGun.enabled = false;
                FlameThrowerRenderer.enabled = false;
                MeshRocketLauncher.enabled = false;
                // The second barrel mesh is shown only when the upgrade level is 1.
                DoubleBarrelRenderer1.enabled = true;

                if (PowerUps.DoubleBarrelMultiShot == 1)
                {
                    DoubleBarrelRenderer2.enabled = true;
                }
            }
            else if (Input.GetKey("1") && Slot1 == 6)
            {
                WeaponChosen = 5;
                MiniGunRenderer1.enabled = true;
                ElectricGunRenderer.enabled = false;
                MeshChainGun.enabled = false;
                FlameThrowerRenderer.enabled = false;
                MeshRocketLauncher.enabled = false;
                DoubleBarrelRenderer1.enabled = false;
                DoubleBarrelRenderer2.enabled = false;

                if (PowerUps.DoubleBarrelMultiShot == 1)
                {
                    DoubleBarrelRenderer2.enabled = false;
                }

            }

            // Key 2 is checked after key 1, so when both are held, slot 2's weapon is the one
            // selected.
            if (Input.GetKey("2") && Slot2 == 1)
            {
                WeaponChosen = 0;
                MiniGunRenderer1.enabled = false;
                MeshChainGun.enabled = true;
                MeshRocketLauncher.enabled = false;
                FlameThrowerRenderer.enabled = false;
                ElectricGunRenderer.enabled = false;
                DoubleBarrelRenderer1.enabled = false;
                DoubleBarrelRenderer2.enabled = false;

                if (PowerUps.DoubleBarrelMultiShot == 1)
                {
                    DoubleBarrelRenderer2.enabled = false;
                }

            }
            else if (Input.GetKey("2") && Slot2 == 3)
            {
                WeaponChosen = 1;
                MiniGunRenderer1.enabled = false;
                MeshChainGun.enabled = false;
                MeshRocketLauncher.enabled = true;
                FlameThrowerRenderer.enabled = false;
                ElectricGunRenderer.enabled = false;
                DoubleBarrelRenderer1.enabled = false;
                DoubleBarrelRenderer2.enabled = false;

                if (PowerUps.DoubleBarrelMultiShot == 1)
                {
                    DoubleBarrelRenderer2.enabled = false;
                }
            }
            else if (Input.GetKey("2") && Slot2 == 2)
            {
                WeaponChosen = 2;
                MeshChainGun.enabled = false;
                MiniGunRenderer1.enabled = false;
                MeshRocketLauncher.enabled = false;
                FlameThrowerRenderer.enabled = true;
                ElectricGunRenderer.enabled = false;
                DoubleBarrelRenderer1.enabled = false;
                DoubleBarrelRenderer2.enabled = false;

                if (PowerUps.DoubleBarrelMultiShot == 1)
                {
                    DoubleBarrelRenderer2.enabled = false;
                }
            }
            else if (Input.GetKey("2") && Slot2 == 4)
            {
                WeaponChosen = 3;
                MiniGunRenderer1.enabled = false;
                ElectricGunRenderer.enabled = true;
                MeshChainGun.enabled = false;
                FlameThrowerRenderer.enabled = false;
                MeshRocketLauncher.enabled = false;
                DoubleBarrelRenderer1.enabled = false;
                DoubleBarrelRenderer2.enabled = false;

                if (PowerUps.DoubleBarrelMultiShot == 1)
                {
                    DoubleBarrelRenderer2.enabled = false;
                }
            }
            else if (Input.GetKey("2") && Slot2 == 5)
            {
                WeaponChosen = 4;
                MiniGunRenderer1.enabled = false;
                ElectricGunRenderer.enabled = false;
                MeshChainGun.enabled = false;
                FlameThrowerRenderer.enabled = false;
                MeshRocketLauncher.enabled = false;
                DoubleBarrelRenderer1.enabled = true;

                if (PowerUps.DoubleBarrelMultiShot == 1)
                {
                    DoubleBarrelRenderer2.enabled = true;
                }
            }
            else if (Input.GetKey("2") && Slot2 == 6)
            {
                WeaponChosen = 5;
                MiniGunRenderer1.enabled = true;
                ElectricGunRenderer.enabled = false;
                MeshChainGun.enabled = false;
                FlameThrowerRenderer.enabled = false;
                MeshRocketLauncher.enabled = false;
                DoubleBarrelRenderer1.enabled = false;
                DoubleBarrelRenderer2.enabled = false;

                if (PowerUps.DoubleBarrelMultiShot == 1)
                {
                    DoubleBarrelRenderer2.enabled = false;
                }
            }


            // Key n selects the minigun whatever the slots hold; because it is checked last, it
            // overrides keys 1 and 2 held in the same frame.
            if (Input.GetKey("n"))
            {
                WeaponChosen = 5;
                MiniGunRenderer1.enabled = true;
                ElectricGunRenderer.enabled = false;
                MeshChainGun.enabled = false;
                FlameThrowerRenderer.enabled = false;
                MeshRocketLauncher.enabled = false;
                DoubleBarrelRenderer1.enabled = false;


                if (PowerUps.DoubleBarrelMultiShot == 1)
                {
                    DoubleBarrelRenderer2.enabled = false;
                }

            }







            //WEAPON CHAIN GUN

            if (WeaponChosen == 0)
            {
                // Reset stays true on the rocket animator while the chain gun is selected, and the
                // rocket branch holds it false.
                AnimRocketLauncher.SetBool("Reset", true);

                // The firing animation depends only on the button and the ammo, so it keeps
                // playing between shots held back by the cooldown.
                if (Input.GetKey(KeyCode.Mouse0) && ChainGunBullets > 0)
                {
                    AnimChainGun.SetBool("Shoot", true);
                }
                else
                {
                    AnimChainGun.SetBool("Shoot", false);
                    
                }



                // One pull spends one bullet, whether it spawns a single bullet or a volley of two
                // or three.
                if (Input.GetKey(KeyCode.Mouse0) && Shoot == true && ChainGunBullets > 0)
                {
                    if (PowerUps.ChainMultiShotSpawner >= 1)
                    {
                        // A volley lasts 0.195 s, longer than Speed0 even at 0.15, so a held
                        // trigger starts the next volley before the previous one ends.
                        StartCoroutine(ChainGunMultiShot());
                    }
                    else
                    {
                        Instantiate(Bullet, BulletSpawn);
                        Fire.Play();
                    }
                    

                    Shoot = false;
                    recoil.Fire();
                    

                    // The wait uses Speed0 as it stands now; a later change to Speed0 does not
                    // shorten this cooldown.
                    StartCoroutine(EnableShooting0());

                    ChainGunBullets -= 1;
                }





                // Detaches this object from any parent on each frame the chain gun or launcher is
                // selected; Unity keeps its world position.
                this.gameObject.transform.parent = null;
            }




            //WEAPON ROCKET LAUNCHER

            if (WeaponChosen == 1)
            {
                AnimRocketLauncher.SetBool("Reset", false);


                if (RocketEquiped == false)
                {
                    AnimRocketLauncher.SetBool("Equiped", true);
                    StartCoroutine(EquipRocket());
                }




                // One rocket is counted per pull, even when the multi-shot launches two or three.
                if (Input.GetKey(KeyCode.Mouse0) && Shoot == true && RocketLauncherBullets > 0)
                {
                    if (PowerUps.RocketMultiShotSpawner >= 1)
                    {
                        StartCoroutine(RocketMultiShot());
                    }
                    else
                    {
                        Instantiate(MissleBullet, RocketSpawn);
                    }

                    AnimRocketLauncher.SetBool("Shoot", true);
                    Shoot = false;
                    recoil.Fire();
                    // The shot sound plays once per pull, not once per rocket in a volley.
                    Fire.Play();

                    StartCoroutine(EnableShooting1());

                    // Clears the launcher's Shoot animator bool 0.9 s later.
                    StartCoroutine(ResetRocketAnimation());

                    RocketLauncherBullets -= 1;
                    
                }


                this.gameObject.transform.parent = null;
            }




     
            //WEAPON FLAME THROWER

            if (WeaponChosen == 2)
            {
                // Each flame shot spends one unit, so at Speed2 0.3 a full 100 lasts about 30 s of
                // holding.
                if (Input.GetKey(KeyCode.Mouse0) && Shoot == true && FlameThrowerBullets > 0)
                {
                    

                    Shoot = false;
                    
                    Flame.Play();

                    StartCoroutine(EnableShooting2());

                    recoil.Fire();

                    FlameThrowerBullets -= 1;

                    Instantiate(FlameThrowerBullet, FlameTarget);


                    // Example: with Speed2 at 0.2, shots fall at 0, 0.2, 0.4 and so on; the sound
                    // starts with the first shot and can start again only on a shot at least 0.6 s
                    // later.
                    if (PlaySound == true)
                    {
                        PlaySound = false;
                        FlameSound.Play();
                        StartCoroutine(FlameThrowerSound());
                    }

                    

                }

            }








            //WEAPON ELECTRIC

            if (WeaponChosen == 3)
            {
                // Works like the flame thrower, using ElectricGunBullets, Speed3 and PlaySound3
                // instead.
                if (Input.GetKey(KeyCode.Mouse0) && Shoot == true && ElectricGunBullets > 0)
                {
                    

                    Shoot = false;

                    Electricity.Play();

                    StartCoroutine(EnableShooting3());

                    recoil.Fire();

                    ElectricGunBullets -= 1;

                    Instantiate(ElectricityBullet, ElectricityTarget);

                    if (PlaySound3 == true)
                    {
                        PlaySound3 = false;
                        ElectricSound.Play();
                        StartCoroutine(ElectricitySound());
                    }



                }

            }




            //WEAPON DOUBLE BARREL

            if (WeaponChosen == 4)
            {
                // Without the upgrade, one shell fires six pellets from DoubleBarrelTarget1 in the
                // same frame.
                if (Input.GetKey(KeyCode.Mouse0) && Shoot == true && DoubleBarrelBullets > 0 && PowerUps.DoubleBarrelMultiShot != 1)
                {
                    Shoot = false;

                    recoil.Fire();

                    DoubleBarrelBullets -= 1;

                    DoubleBarrelSound.Play();

                    Instantiate(DoubleBarrelBullet, DoubleBarrelTarget1);
                    Instantiate(DoubleBarrelBullet, DoubleBarrelTarget1);
                    Instantiate(DoubleBarrelBullet, DoubleBarrelTarget1);
                    Instantiate(DoubleBarrelBullet, DoubleBarrelTarget1);
                    Instantiate(DoubleBarrelBullet, DoubleBarrelTarget1);
                    Instantiate(DoubleBarrelBullet, DoubleBarrelTarget1);

                    StartCoroutine(EnableShooting4());
                }

                // With the upgrade the coroutine spends the shells, two per pull, or one when only
                // one is left.
                if (Input.GetKey(KeyCode.Mouse0) && Shoot == true && DoubleBarrelBullets > 0 && PowerUps.DoubleBarrelMultiShot == 1)
                {
                    Shoot = false;

                    StartCoroutine(DoubleBarrelMultiShot());

                    // The cooldown starts together with the volley, so the two overlap; with
                    // speed4 at 0.3, the trigger frees up at about the moment the second barrel
                    // fires, 0.3 s in.
                    StartCoroutine(EnableShooting4());
                }
            }



            //WEAPON MINI GUN

            if (WeaponChosen == 5)
            {
                // Each press starts one DelayMiniGun coroutine; the flag checks inside it keep the
                // wind-up sound from replaying.
                if (Input.GetKey(KeyCode.Mouse0))
                {
                    if (Input.GetKey(KeyCode.Mouse0))
                    {
                        // The spin animation runs while the button is held, even before the
                        // wind-up ends and with no ammo left.
                        AnimMiniGun.SetBool("Fire", true);

                        // Only one wind-up runs per press: the handle stays set after DelayMiniGun
                        // finishes and is cleared only on release.
                        if (MiniGunWindUp == null)
                        {
                            MiniGunWindUp = StartCoroutine(DelayMiniGun());
                        }
                    }
                    

                    

                    // Firing requires a finished wind-up, so the first shot comes at least 0.4 s
                    // after the press.
                    if (Input.GetKey(KeyCode.Mouse0) && Shoot == true && MiniGunBullets > 0 && MiniGunIsFiring == true)
                    {
                        Shoot = false;

                        recoil.Fire();

                        MiniGunBullets -= 1;

                        MiniGunSoundFire.Play();

                        // Level 0 fires one bullet; level 1 or more starts a volley of two
                        // bullets, or three at exactly level 2, still for one round.
                        if (PowerUps.MiniGunMultiShot == 0)
                        {
                            Instantiate(MiniGunBullet, MiniGunTarget1);
                        }
                        else if (PowerUps.MiniGunMultiShot >= 1)
                        {
                            StartCoroutine(MiniGunMultiShot());
                        }
                        

                        StartCoroutine(EnableShooting5());
                    }


                }
                else
                {
                    // Releasing the button stops and resets wind-up, so the next press waits the
                    // full 0.4 s again.
                    if (MiniGunWindUp != null)
                    {
                        StopCoroutine(MiniGunWindUp);
                        MiniGunWindUp = null;
                    }
                    StartUpPlay = true;
                    // MiniGunIsFiring is cleared only here, while the minigun is selected. If the
                    // player swaps away with the button held, the minigun stays spun up for when
                    // they return.
                    MiniGunIsFiring = false;

                    AnimMiniGun.SetBool("Fire", false);
                }
            }




        }





        // Written on every frame, even before StartPlayer. Chain, rocket and flame use " / " with
        // spaces and the others "/" without, for example "240 / 240" against "50/50".
        if (WeaponChosen == 0)
        {
            Bullets.text = ChainGunBullets + " / " + BulletCap;
        }
        else if (WeaponChosen == 1)
        {
            Bullets.text = RocketLauncherBullets + " / " + RocketCap;
        }
        else if (WeaponChosen == 2)
        {
            Bullets.text = FlameThrowerBullets + " / " + FlameThrowerBulletsCap;
        }
        else if (WeaponChosen == 3)
        {
            Bullets.text = ElectricGunBullets + "/" + ElectricGunBulletsCap;
        }
        else if (WeaponChosen == 4)
        {
            Bullets.text = DoubleBarrelBullets + "/" + DoubleBarrelBulletsCap;
        }
        else if (WeaponChosen == 5)
        {
            Bullets.text = MiniGunBullets + "/" + MiniGunBulletsCap;
        }




        //CAP BULLETS ---------------------------------------

        if (ChainGunBullets > BulletCap)
        {
            // Clamping runs after the readout, so a count raised over its cap can show above the
            // cap for one frame before it is cut back.
            ChainGunBullets = BulletCap;
        }

        if (RocketLauncherBullets > RocketCap)
        {
            RocketLauncherBullets = RocketCap;
        }

        if (FlameThrowerBullets > FlameThrowerBulletsCap)
        {
            FlameThrowerBullets = FlameThrowerBulletsCap;
        }

        if (ElectricGunBullets > ElectricGunBulletsCap)
        {
            ElectricGunBullets = ElectricGunBulletsCap;
        }

        if (DoubleBarrelBullets > DoubleBarrelBulletsCap)
        {
            DoubleBarrelBullets = DoubleBarrelBulletsCap;
        }

        if (MiniGunBullets > MiniGunBulletsCap)
        {
            MiniGunBullets = MiniGunBulletsCap;
        }


        //FIRE RATES

        if (PowerUps.ChainFireRateIncrease == 1)
        {
            // Each level maps to a fixed interval; level 0 or any other value keeps the interval
            // last set, which starts at the field initializer.
            Speed0 = 0.15f;
        }
        else if (PowerUps.ChainFireRateIncrease == 2)
        {
            Speed0 = 0.13f;
        }
        else if (PowerUps.ChainFireRateIncrease == 3)
        {
            Speed0 = 0.10f;
        }

        if (PowerUps.RocketFireRateIncrease == 1)
        {
            Speed1 = 1f;
        }
        else if (PowerUps.RocketFireRateIncrease == 2)
        {
            Speed1 = 0.95f;
        }
        else if (PowerUps.RocketFireRateIncrease == 3)
        {
            Speed1 = 0.80f;
        }

        if (PowerUps.FlameFireRateIncrease == 1)
        {
            Speed2 = 0.3f;
        }
        else if (PowerUps.FlameFireRateIncrease == 2)
        {
            Speed2 = 0.25f;
        }
        else if (PowerUps.FlameFireRateIncrease == 3)
        {
            Speed2 = 0.2f;
        }

        if (PowerUps.ElectricFireRate == 1)
        {
            // ElectricFireRate uses the same three levels, but level 1 gives 0.4 s, slower than
            // the 0.3 initializer.
            Speed3 = 0.4f;
        }
        else if (PowerUps.ElectricFireRate == 2)
        {
            Speed3 = 0.2f;
        }
        else if (PowerUps.ElectricFireRate == 3)
        {
            Speed3 = 0.13f;
        }

        if (PowerUps.DoubleBarrelFireRate == 1)
        {
            speed4 = 0.9f;
        }
        else if (PowerUps.DoubleBarrelFireRate == 2)
        {
            speed4 = 0.7f;
        }
        else if (PowerUps.DoubleBarrelFireRate == 3)
        {
            speed4 = 0.3f;
        }

        if (PowerUps.MiniGunFireRate == 1)
        {
            speed5 = 0.2f;
        }
        else if (PowerUps.MiniGunFireRate == 2)
        {
            speed5 = 0.1f;
        }
        else if (PowerUps.MiniGunFireRate == 3)
        {
            // At 0.02 s per shot, a 1000-round minigun empties in about 20 s of holding, if frames
            // come fast enough.
            speed5 = 0.02f;
        }



        
                    



    }




    /// <summary>
    /// Each EnableShooting coroutine reopens the shared Shoot gate after its own weapon's interval;
    /// WaitForSeconds takes that interval once, when the coroutine starts.
    /// </summary>
    IEnumerator EnableShooting0()
    {
        yield return new WaitForSeconds(Speed0);
        Shoot = true;
    }

    IEnumerator EnableShooting1()
    {
        yield return new WaitForSeconds(Speed1);
        Shoot = true;
    }

    IEnumerator EnableShooting2()
    {
        yield return new WaitForSeconds(Speed2);
        Shoot = true;
    }

    IEnumerator EnableShooting3()
    {
        yield return new WaitForSeconds(Speed3);
        Shoot = true;
    }

    IEnumerator EnableShooting4()
    {
        yield return new WaitForSeconds(speed4);
        Shoot = true;
    }

    IEnumerator EnableShooting5()
    {
        yield return new WaitForSeconds(speed5);
        Shoot = true;
    }


    /// <summary>
    /// After 2 s, sets EquipedFinished on the launcher animator and leaves RocketEquiped false.
    /// </summary>
    IEnumerator EquipRocket()
    {
        yield return new WaitForSeconds(2f);
        AnimRocketLauncher.SetBool("EquipedFinished", true);
        RocketEquiped = false;

    }

    /// <summary>
    /// Clears the launcher's Shoot bool 0.9 s after a shot, just under the 1 s default rocket
    /// interval.
    /// </summary>
    IEnumerator ResetRocketAnimation()
    {
        yield return new WaitForSeconds(.9f);
        AnimRocketLauncher.SetBool("Shoot", false);

    }


    /// <summary>
    /// Timeline of one pull: a bullet from BulletSpawn1 at 0 s, one from BulletSpawn2 at 0.075 s,
    /// and at level 2 or more a third from BulletSpawn at 0.195 s, each with its own shot sound.
    /// The level is read again at the end, so a change during the volley counts.
    /// </summary>
    IEnumerator ChainGunMultiShot()
    {
        Instantiate(Bullet, BulletSpawn1);
        Fire.Play();

        yield return new WaitForSeconds(0.075f);

        Instantiate(Bullet, BulletSpawn2);
        Fire.Play();

        yield return new WaitForSeconds(0.12f);

        if (PowerUps.ChainMultiShotSpawner >= 2)
        {
            Instantiate(Bullet, BulletSpawn);
            Fire.Play();
        }
    }

    /// <summary>
    /// Rockets leave RocketSpawn at 0 s, 0.2 s and, at level 2 or more, 0.4 s.
    /// </summary>
    IEnumerator RocketMultiShot()
    {
        Instantiate(MissleBullet, RocketSpawn);

        yield return new WaitForSeconds(0.2f);

        Instantiate(MissleBullet, RocketSpawn);

        yield return new WaitForSeconds(0.2f);

        if (PowerUps.RocketMultiShotSpawner >= 2)
        {
            Instantiate(MissleBullet, RocketSpawn);
        }
    }

    /// <summary>
    /// Barrel one fires six pellets from DoubleBarrelTarget1 at once; 0.3 s later barrel two fires
    /// six from DoubleBarrelTarget2. Example: 3 shells give two pulls, 3 to 1 and then 1 to 0, with
    /// the second barrel of the last pull skipped.
    /// </summary>
    IEnumerator DoubleBarrelMultiShot()
    {
        recoil.Fire();

        DoubleBarrelBullets -= 1;

        DoubleBarrelSound.Play();

        Instantiate(DoubleBarrelBullet, DoubleBarrelTarget1);
        Instantiate(DoubleBarrelBullet, DoubleBarrelTarget1);
        Instantiate(DoubleBarrelBullet, DoubleBarrelTarget1);
        Instantiate(DoubleBarrelBullet, DoubleBarrelTarget1);
        Instantiate(DoubleBarrelBullet, DoubleBarrelTarget1);
        Instantiate(DoubleBarrelBullet, DoubleBarrelTarget1);

        yield return new WaitForSeconds(0.3f);

        // The second barrel fires only while a shell is left.
        if (DoubleBarrelBullets <= 0)
        {
            yield break;
        }

        recoil.Fire();

        DoubleBarrelBullets -= 1;

        DoubleBarrelSound.Play();

        Instantiate(DoubleBarrelBullet, DoubleBarrelTarget2);
        Instantiate(DoubleBarrelBullet, DoubleBarrelTarget2);
        Instantiate(DoubleBarrelBullet, DoubleBarrelTarget2);
        Instantiate(DoubleBarrelBullet, DoubleBarrelTarget2);
        Instantiate(DoubleBarrelBullet, DoubleBarrelTarget2);
        Instantiate(DoubleBarrelBullet, DoubleBarrelTarget2);
    }

    /// <summary>
    /// StartUpPlay and MiniGunIsFiring keep the wind-up sound to one play per spin-up.
    /// </summary>
    IEnumerator DelayMiniGun()
    {
        if (StartUpPlay == true && MiniGunIsFiring == false)
        {
            StartUpPlay = false;
            MiniGunSoundWindUp.Play();
        }

        // After 0.4 s of holding, MiniGunIsFiring is set; a release before then stops this
        // coroutine, so the flag stays false.
        yield return new WaitForSeconds(0.4f);

        MiniGunIsFiring = true;


        // Setting this back true lets the next press replay the sound once a release has cleared
        // MiniGunIsFiring.
        StartUpPlay = true;
    }
    
    /// <summary>
    /// Bullets leave Target1 at 0 s and Target2 at 0.15 s; Target3 fires at 0.3 s only when
    /// MiniGunMultiShot is exactly 2, so any level above 2 gives a two-bullet volley.
    /// </summary>
    IEnumerator MiniGunMultiShot()
    {
        
        Instantiate(MiniGunBullet, MiniGunTarget1);

        yield return new WaitForSeconds(0.15f);

        Instantiate(MiniGunBullet, MiniGunTarget2);

        yield return new WaitForSeconds(0.15f);

        if (PowerUps.MiniGunMultiShot == 2)
        {
            Instantiate(MiniGunBullet, MiniGunTarget3);
        }
    }

    /// <summary>
    /// Re-arms the flame sound 0.6 s after it started.
    /// </summary>
    IEnumerator FlameThrowerSound()
    {
        yield return new WaitForSeconds(0.6f);
        PlaySound = true;
    }

    /// <summary>
    /// Re-arms the electric sound 0.6 s after it started.
    /// </summary>
    IEnumerator ElectricitySound()
    {
        yield return new WaitForSeconds(0.6f);
        PlaySound3 = true;
    }

}
