/*
 * Runs a stationary enemy turret. After each random wait of 0.2 to 0.6 s it fires a bullet from
 * BulletSpawn, pushes its newest bullet along Target's forward axis and turns about the vertical
 * axis toward the player every frame. It takes damage through the same tag checks, PowerUpManager
 * levels and BulletSpawner values as the builder, including 8 s burn and 10 s shock ticks, and
 * lowers HP and the slider together. At zero HP it hides both meshes, plays blood effects once
 * and, 1.5 s later, may drop a pickup and destroys itself. Unlike the builder, nothing gates its
 * firing or hit handling on a start flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnemySentry : MonoBehaviour
{
    private GameObject Player;

    private bool StartSentry = true;
    /// <summary>
    /// At electric level 0 a shock deals 10 per tick, so about 8 ticks (roughly 4 s) kill a sentry
    /// from full health.
    /// </summary>
    private int HP = 75;
    /// <summary>
    /// Set once HP reaches zero; it stops firing and turning while DestroyObject waits out its
    /// delay.
    /// </summary>
    private bool Destroyed;
    private bool BurnDoDamage = true;
    private bool ElectricityDoDamage = true;
    private bool AudioCheck = true;
    private bool Cooldown = true;
    /// <summary>
    /// Sets the turn rate in the Slerp below. A value of 3 makes the factor 1 - 0^x = 1, which
    /// snaps the sentry straight at the player each frame.
    /// </summary>
    private float Speed = 1f;
    public Slider slider;

    private PowerUpManager Manager;

    public GameObject Ammo;
    public GameObject Med;
    public GameObject Cash;
    private Transform SpawnPos;

    public ParticleSystem BurnEffect;
    private bool Burn;
    private bool BurnStopStarted;
    public ParticleSystem ElectricEffect;
    private bool Electrify;
    private bool ElectrifyStopStarted;

    public AudioSource Hurt;

    public int Difficulty;

    public ParticleSystem BloodSplatter;
    public AudioSource BloodSplatterAudio;

    public Transform Target;
    private BulletSpawner GunsManager;

    private Vector3 PlayerDirection;
    /// <summary>
    /// Starts true so the first shot fires on the first frame.
    /// </summary>
    private bool fire = true;

    /// <summary>
    /// Holds the most recent random wait and is redrawn for every shot, so a value set in the
    /// inspector does not change the fire rate.
    /// </summary>
    public float Cooldown1;

    /// <summary>
    /// Both meshes are hidden at death, so the sentry vanishes visually while its blood effects
    /// play.
    /// </summary>
    public MeshRenderer Upper;
    public MeshRenderer Lower;


    public GameObject Bullet;
    public Transform BulletSpawn;
    public AudioSource Fire;
    /// <summary>
    /// The most recent bullet. Update keeps pushing whichever bullet this holds until the next shot
    /// replaces it.
    /// </summary>
    private GameObject BulletSpawned;
    private Rigidbody BulletRB;
    /// <summary>
    /// Written at indexes 0 to 8 and then wrapped, so the inspector array must hold at least nine
    /// entries.
    /// </summary>
    public GameObject[] BulletList;
    private int i;

    void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player");

        GameObject Power = GameObject.FindGameObjectWithTag("PowerUpsManager");
        Manager = Power.GetComponent<PowerUpManager>();

        Difficulty = PlayerPrefs.GetInt("Difficulty");

        GunsManager = GameObject.FindGameObjectWithTag("GunsManager").GetComponent<BulletSpawner>();

        // Builders create sentries as children of their spawn point. Detaching here keeps the
        // sentry in place even if it is instantiated under a moving parent.
        transform.parent = null;
    }

    void Update()
    {
        if (HP <= 0)
        {
            Destroyed = true;
            Lower.enabled = false;
            Upper.enabled = false;
            // AudioCheck limits blood sound and particles to the first dead frame; the HP check
            // itself repeats every frame.
            if (AudioCheck)
            {
                AudioCheck = false;
                BloodSplatterAudio.Play();
                BloodSplatter.Play();
            }
            StartCoroutine(DestroyObject());
        }


        if (!Destroyed)
        {
            // fire is cleared here and set again by FireDelay after a random wait. This
            // gives one shot per interval, not one per frame.
            if (fire == true)
            {
                fire = false;

                // Instantiating under BulletSpawn takes its position and rotation, and detaching
                // right after keeps the bullet from following the turret's turning.
                BulletSpawned = Instantiate(Bullet, BulletSpawn);
                BulletSpawned.transform.parent = null;

                Fire.Play();
                StartCoroutine(FireDelay());

                BulletList[i] = BulletSpawned;
                i = i + 1;

            }

            // Force is added every frame, not just when spawned, so the newest bullet keeps
            // accelerating along Target's forward axis until the next shot takes its place.
            BulletRB = BulletSpawned.GetComponent<Rigidbody>();
            BulletRB.AddForce(Target.transform.forward * 1420f);
            StartCoroutine(BulletDestroy(BulletSpawned));

            // Wraps the ring after index 8 so the next shot overwrites the oldest stored bullet.
            if (i == 9)
            {
                i = 0;
            }

            // The player is looked up by tag every frame, so the turret follows whichever object
            // carries the tag at that moment.
            Player = GameObject.FindGameObjectWithTag("Player");
            PlayerDirection = new Vector3(Player.transform.position.x, 4, Player.transform.position.z);
            Quaternion toRotation = Quaternion.LookRotation(Player.transform.position - gameObject.transform.position);
            // Zeroing the x and z components leaves only a turn about the vertical axis, so the
            // turret turns but does not tilt toward a player above or below it.
            toRotation.x = 0;
            toRotation.z = 0;
            // With Speed 1, each 60 fps frame moves a third of the way toward the player; the
            // power of the frame time keeps that turn speed at any frame rate.
            gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, toRotation, 1 - Mathf.Pow(1 - Speed / 3f, Time.deltaTime * 60));
        }

        // One BurnStop runs per burn, so Burn ends 8 s after the first frame it was set.
        // BurnDoDamage limits ticks to one per 0.5 s.
        if (Burn)
        {
            BurnEffect.Play();
            if (BurnStopStarted == false)
            {
                BurnStopStarted = true;
                StartCoroutine(BurnStop());
            }
            if (BurnDoDamage)
            {
                BurnDoDamage = false;
                StartCoroutine(BurnDelay());
            }

        }
        else
        {
            BurnEffect.Stop();

        }
        // Shock lasts 10 s through ElectrifyStop with a tick every 0.5 s; these ticks run even
        // after Destroyed is set, until the object is gone.
        if (Electrify)
        {
            ElectricEffect.Play();
            if (ElectrifyStopStarted == false)
            {
                ElectrifyStopStarted = true;
                StartCoroutine(ElectrifyStop());
            }
            if (ElectricityDoDamage == true)
            {
                ElectricityDoDamage = false;
                StartCoroutine(ElectrifyDelay());
            }
        }
        else
        {
            ElectricEffect.Stop();
        }
    }

    /// <summary>
    /// The meshes are already hidden when this starts, and the wait lets the blood effects finish.
    /// A sentry removed by its builder's death is destroyed directly and skips this, so it drops
    /// nothing.
    /// </summary>
    IEnumerator DestroyObject()
    {
        yield return new WaitForSeconds(1.5f);
        SpawnPickUps();
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Uses the same odds as the builder: for example, draws of 41 to 100 (about 59%) drop Cash, 21
    /// to 40 (about 20%) drop Ammo, and 0 to 20 drop nothing.
    /// </summary>
    private void SpawnPickUps()
    {
        var random = Random.Range(0, 101);

        if (random > 40)
        {
            var temp = Instantiate(Cash, gameObject.transform);
            temp.transform.parent = null;
        }
        else if (random > 20)
        {
            var temp = Instantiate(Ammo, gameObject.transform);
            temp.transform.position = new Vector3(temp.transform.position.x, 1.5f, temp.transform.position.z);
            temp.transform.parent = null;
            temp.transform.localScale = new Vector3(1 ,1 ,1);

        }

    }

    /// <summary>
    /// Levels 0, 1 and 2 deal 10, 13 and 18 per tick and 3 or more deals 22; the level is read when
    /// the tick lands.
    /// </summary>
    IEnumerator ElectrifyDelay()
    {
        yield return new WaitForSeconds(0.5f);
        if (Manager.ElectricDamage == 0)
        {
            slider.value -= 10;
            HP -= 10;
        }
        else if (Manager.ElectricDamage == 1)
        {
            slider.value -= 13;
            HP -= 13;
        }
        else if (Manager.ElectricDamage == 2)
        {
            slider.value -= 18;
            HP -= 18;

        }
        else if (Manager.ElectricDamage >= 3)
        {
            slider.value -= 22;
            HP -= 22;

        }
        ElectricityDoDamage = true;
    }
    /// <summary>
    /// Clearing ElectrifyStopStarted lets a later electric hit open a new 10 s window.
    /// </summary>
    IEnumerator ElectrifyStop()
    {
        yield return new WaitForSeconds(10);
        Electrify = false;
        ElectrifyStopStarted = false;

    }
    /// <summary>
    /// Levels 0, 1 and 2 deal 5, 7 and 8 per tick and 3 or more deals 10. About 16 ticks in 8 s
    /// give near 80 at level 0, which is more than the sentry's 75 HP.
    /// </summary>
    IEnumerator BurnDelay()
    {
        yield return new WaitForSeconds(0.5f);
        if (Manager.FlameDamageIncrease == 0)
        {
            slider.value -= 5;
            HP -= 5;
        }
        else if (Manager.FlameDamageIncrease == 1)
        {
            slider.value -= 7;
            HP -= 7;
        }
        else if (Manager.FlameDamageIncrease == 2)
        {
            slider.value -= 8;
            HP -= 8;
        }
        else if (Manager.FlameDamageIncrease >= 3)
        {
            slider.value -= 10;
            HP -= 10;

        }
        BurnDoDamage = true;
    }
    /// <summary>
    /// Ends the burn 8 s after it began, however many flame hits arrived in between.
    /// </summary>
    IEnumerator BurnStop()
    {
        yield return new WaitForSeconds(8);
        Burn = false;
        BurnStopStarted = false;

    }

    

    public void ForStageManager()
    {
        StartCoroutine(StartDelay());
    }

    IEnumerator StartDelay()
    {
        yield return new WaitForSeconds(0.1f);
        StartSentry = true;
    }


    /// <summary>
    /// Handles solid-collider hits from rockets, chain-gun bullets and minigun bullets. Levels 0, 1
    /// and 2, and any level of 3 or more, select the BulletSpawner fields ending in 1 to 4.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
       

        if (collision.collider.tag == "Rocket")
        {

            if (Manager.RocketDamageIncrease == 0)
            {
                slider.value -= GunsManager.Damage11;
                HP -= GunsManager.Damage11;

            }
            else if (Manager.RocketDamageIncrease == 1)
            {
                slider.value -= GunsManager.Damage12;
                HP -= GunsManager.Damage12;

            }
            else if (Manager.RocketDamageIncrease == 2)
            {
                slider.value -= GunsManager.Damage13;
                HP -= GunsManager.Damage13;

            }
            else if (Manager.RocketDamageIncrease >= 3)
            {
                slider.value -= GunsManager.Damage14;
                HP -= GunsManager.Damage14;

            }
            Hurt.Play();

        }
        
        if (collision.collider.tag == "Bullet")
        {
            if (Manager.ChainDamageIncrease == 0)
            {
                slider.value -= GunsManager.Damage01;
                HP -= GunsManager.Damage01;

            }
            else if (Manager.ChainDamageIncrease == 1)
            {
                slider.value -= GunsManager.Damage02;
                HP -= GunsManager.Damage02;

            }
            else if (Manager.ChainDamageIncrease == 2)
            {
                slider.value -= GunsManager.Damage03;
                HP -= GunsManager.Damage03;

            }
            else if (Manager.ChainDamageIncrease >= 3)
            {
                slider.value -= GunsManager.Damage04;
                HP -= GunsManager.Damage04;

            }
            Hurt.Play();


        }
        if (collision.collider.tag == "MiniGunBullet")
        {
            if (Manager.MiniGunDamage == 0)
            {
                slider.value -= GunsManager.Damage51;
                HP -= GunsManager.Damage51;

            }
            else if (Manager.MiniGunDamage == 1)
            {
                slider.value -= GunsManager.Damage52;
                HP -= GunsManager.Damage52;

            }
            else if (Manager.MiniGunDamage == 2)
            {
                slider.value -= GunsManager.Damage53;
                HP -= GunsManager.Damage53;

            }
            else if (Manager.MiniGunDamage >= 3)
            {
                slider.value -= GunsManager.Damage54;
                HP -= GunsManager.Damage54;

            }
            Hurt.Play();

        }
    }

    /// <summary>
    /// Handles trigger hits. Flame and electric hits deal their direct damage and start a status
    /// effect; double-barrel and rocket hits only deal damage.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        

        // A flame hit while already burning adds its direct damage only; the running 8 s burn is
        // neither extended nor doubled.
        if (other.tag == "FlameThrowerBullet")
        {
            if (Manager.FlameDamageIncrease == 0)
            {
                slider.value -= GunsManager.Damage21;
                HP -= GunsManager.Damage21;
                if (Burn == false)
                {
                    Burn = true;
                }

            }
            else if (Manager.FlameDamageIncrease == 1)
            {
                slider.value -= GunsManager.Damage22;
                HP -= GunsManager.Damage22;
                if (Burn == false)
                {
                    Burn = true;

                }
            }
            else if (Manager.FlameDamageIncrease == 2)
            {
                slider.value -= GunsManager.Damage23;
                HP -= GunsManager.Damage23;
                if (Burn == false)
                {
                    Burn = true;

                }
            }
            else if (Manager.FlameDamageIncrease >= 3)
            {
                slider.value -= GunsManager.Damage24;
                HP -= GunsManager.Damage24;
                if (Burn == false)
                {
                    Burn = true;

                }
            }
            Hurt.Play();

        }

        if (other.tag == "ElectricityGunBullet")
        {


            if (Manager.ElectricDamage == 0)
            {
                slider.value -= GunsManager.Damage31;
                HP -= GunsManager.Damage31;
                if (Electrify == false)
                {
                    Electrify = true;

                }

            }
            else if (Manager.ElectricDamage == 1)
            {
                slider.value -= GunsManager.Damage32;
                HP -= GunsManager.Damage32;
                if (Electrify == false)
                {
                    Electrify = true;

                }
            }
            else if (Manager.ElectricDamage == 2)
            {
                slider.value -= GunsManager.Damage33;
                HP -= GunsManager.Damage33;
                if (Electrify == false)
                {
                    Electrify = true;

                }
            }
            else if (Manager.ElectricDamage >= 3)
            {
                slider.value -= GunsManager.Damage34;
                HP -= GunsManager.Damage34;
                if (Electrify == false)
                {
                    Electrify = true;

                }
            }

            Hurt.Play();

        }

        // Levels 0 to 3 map to Damage41 to Damage44.
        if (other.tag == "DoubleBarrelBullet")
        {
            if (Manager.DoubleBarrelDamage == 0)
            {
                slider.value -= GunsManager.Damage41;
                HP -= GunsManager.Damage41;

            }
            else if (Manager.DoubleBarrelDamage == 1)
            {
                slider.value -= GunsManager.Damage42;
                HP -= GunsManager.Damage42;

            }
            else if (Manager.DoubleBarrelDamage == 2)
            {
                slider.value -= GunsManager.Damage43;
                HP -= GunsManager.Damage43;

            }
            else if (Manager.DoubleBarrelDamage == 3)
            {
                slider.value -= GunsManager.Damage44;
                HP -= GunsManager.Damage44;

            }
            Hurt.Play();

        }

        // Rockets are handled here with the same values as in OnCollisionEnter, so trigger and
        // solid rocket colliders both deal damage.
        if (other.tag == "Rocket")
        {

            if (Manager.RocketDamageIncrease == 0)
            {
                slider.value -= GunsManager.Damage11;
                HP -= GunsManager.Damage11;

            }
            else if (Manager.RocketDamageIncrease == 1)
            {
                slider.value -= GunsManager.Damage12;
                HP -= GunsManager.Damage12;

            }
            else if (Manager.RocketDamageIncrease == 2)
            {
                slider.value -= GunsManager.Damage13;
                HP -= GunsManager.Damage13;

            }
            else if (Manager.RocketDamageIncrease >= 3)
            {
                slider.value -= GunsManager.Damage14;
                HP -= GunsManager.Damage14;

            }
            Hurt.Play();

        }
    }
    /// <summary>
    /// Float Range includes both ends, so the wait is 0.2 to 0.6 s, averaging 0.4 s, or about 2.5
    /// shots per second.
    /// </summary>
    IEnumerator FireDelay()
    {
        Cooldown1 = Random.Range(0.2f, 0.6f);

        yield return new WaitForSeconds(Cooldown1);
        fire = true;

    }
    /// <summary>
    /// The bullet is passed in, so later shots that replace BulletSpawned do not change which
    /// object this destroys after 5 s.
    /// </summary>
    IEnumerator BulletDestroy(GameObject BulletSpawnedC)
    {
        yield return new WaitForSeconds(5f);
        Destroy(BulletSpawnedC);

    }
}
