/*
 * Runs a shooting enemy that, once ForStageManager sets begin, turns to face the player, fires
 * bullets at random intervals and pushes the newest bullet forward each frame. Each hit's tag and
 * the matching PowerUpManager upgrade level pick a BulletSpawner damage value, which is subtracted
 * from HP and the slider together. Flame and electric hits also start half-second damage ticks run
 * by coroutines. At zero HP it destroys its stored bullets, disables its agent and collider, drops
 * pickups and removes itself after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class EnemyScript : MonoBehaviour
{

    public GameObject Target;
    /// <summary>
    /// The default of 300 stays unless Difficulty is 1 to 4; each hit subtracts from both this and
    /// slider.value.
    /// </summary>
    public int HP = 300;
    private float Cooldown = 0.7f;
    public Vector3 Direction = new Vector3(10, 10, 10);
    private Rigidbody RB;
    public NavMeshAgent NavMesh;
    float Speed = 1f;
    private GameObject Player;
    private int start;
    /// <summary>
    /// Gate for shooting, turning and taking damage; only ForStageManager sets it.
    /// </summary>
    public bool begin;
    public Slider slider;
    /// <summary>
    /// Starts true so a bullet spawns on the first active frame, which makes sure BulletSpawned is
    /// set before Update pushes it.
    /// </summary>
    bool fire = true;
    Vector3 PlayerDirection;
    bool dead;
    public float Cooldown1;
    public GameObject Bullet;
    public Transform BulletSpawn;
    public AudioSource Fire;
    private GameObject BulletSpawned;
    private Rigidbody BulletRB;
    /// <summary>
    /// Ring of recent bullets, so that death can destroy them; Start sizes it to 10, but the index
    /// wraps before slot 9.
    /// </summary>
    public GameObject[] BulletList;
    /// <summary>
    /// Next BulletList slot; it wraps from 9 back to 0.
    /// </summary>
    int i;
    public Animator Movement;
    public PowerUpManager Manager;
    public GameObject Ammo;
    public GameObject Med;
    public GameObject Cash;
    private Transform SpawnPos;
    /// <summary>
    /// Set on death; it shuts off the Update block so the death steps run once.
    /// </summary>
    bool DestroyObj;
    public ParticleSystem BurnEffect;
    bool Burn;
    /// <summary>
    /// Keeps a single BurnStop per burn; BurnStop clears it along with Burn.
    /// </summary>
    bool BurnStopStarted;
    public ParticleSystem ElectricEffect;
    bool Electrify;
    bool ElectrifyStopStarted;
    public int Difficulty;
    public AudioSource Hurt;
    /// <summary>
    /// True while no BurnDelay tick is pending; Update clears it to start a tick and the tick sets
    /// it back.
    /// </summary>
    bool BurnDoDamage = true;
    /// <summary>
    /// Same role for ElectrifyDelay ticks.
    /// </summary>
    bool ElectricityDoDamage = true;
    public ParticleSystem BloodSplatter;
    public AudioSource BloodSplatterAudio;
    /// <summary>
    /// Guards the death sound and blood effect so they start once.
    /// </summary>
    bool AudioCheck = true;
    BulletSpawner GunsManager;
    /// <summary>
    /// Difficulty 1 to 4 lowers HP to 40, 50, 50 or 80 and sets the slider's maximum to match; any
    /// other value, including the 0 that PlayerPrefs returns for a missing key, keeps HP at 300.
    /// </summary>
    void Start()
    {
         Difficulty = PlayerPrefs.GetInt("Difficulty");
        if (Difficulty == 1)
        {
            HP = 40;
           slider.maxValue = 40;
        }
        else if (Difficulty == 2)
        {
            HP = 50;
            slider.maxValue = 50;
        }
        else if (Difficulty == 3)
        {
            HP = 50;
            slider.maxValue = 50;
        }
        else if (Difficulty == 4)
        {
            HP = 80;
            slider.maxValue = 80;
        }
            RB = GetComponent<Rigidbody>();
        BulletList= new GameObject[10];
        // Both managers are found by tag, so objects tagged PowerUpsManager and GunsManager must
        // exist before this enemy starts.
        Manager = GameObject.FindGameObjectWithTag("PowerUpsManager").GetComponent<PowerUpManager>();
        GunsManager = GameObject.FindGameObjectWithTag("GunsManager").GetComponent<BulletSpawner>();
    }

    // Update is called once per frame
    void Update()
    {
        // Everything below waits for ForStageManager and stops after the death frame sets
        // DestroyObj.
        if (begin == true && DestroyObj == false)
        {
            // fire comes back on after FireDelay's random wait, so a new bullet is made
            // every 0.5 to 2 seconds.
            if (fire == true && begin == true) //enemy bullet stopper
            {
                fire = false;
                // Spawned as a child of BulletSpawn to take its position and facing, then
                // unparented so it no longer follows the enemy's turning.
                BulletSpawned = Instantiate(Bullet, BulletSpawn);
                BulletSpawned.transform.parent = null;
                Fire.Play();
                StartCoroutine(FireDelay());
                // Stored before the increment, so slots fill 0, 1, 2 and on until the wrap below.
                BulletList[i] = BulletSpawned;
                i++;
            }

            if (begin == true)
            {
                // Force is added every frame to whichever bullet is newest, so it keeps speeding
                // up along Target's forward direction until the next bullet replaces it; older
                // bullets get no more push.
                BulletRB = BulletSpawned.GetComponent<Rigidbody>();
                BulletRB.AddForce(Target.transform.forward * 120); //enemy bullet speed
            }
            // Started every frame for the current bullet, so each bullet is removed 5 seconds
            // after the last frame it was the newest.
            StartCoroutine(BulletDestroy(BulletSpawned));
            // After a bullet goes into slot 8, i becomes 9 and is reset here, so the next bullet
            // overwrites slot 0 and the death loop's slots 0 to 8 cover every stored bullet.
            if(i==9)
            {
                i = 0;
            }

            // Death runs once, because DestroyObj stops this block from the next frame on.
            if (HP <= 0)
            {
                i = 0;
                while (i < 9)
                {

                    Destroy(BulletList[i]);
                    i++;
                }


                // Disabling the agent and the capsule collider stops movement and hits on that
                // collider during the second before ObjDestroy removes the enemy.
                NavMesh.enabled = false;
                dead = true;
                SpawnPickUps();
                DestroyObj = true;
                GetComponent<CapsuleCollider>().enabled = false;
                if (AudioCheck == true)
                {
                    AudioCheck = false;
                    BloodSplatterAudio.Play();
                    BloodSplatter.Play();
                }
                StartCoroutine(ObjDestroy());
            }
            // The player is looked up by tag every frame, so an object tagged Player must exist
            // while the enemy is active.
            Player = GameObject.FindGameObjectWithTag("Player"); //player direction
            PlayerDirection = new Vector3(Player.transform.position.x, 4, Player.transform.position.z);
            // Aims from the enemy to the player; zeroing the x and z parts leaves only y and w, a
            // turn about the vertical axis, so the enemy does not tilt toward a player above or
            // below it.
            Quaternion rotation = Quaternion.LookRotation(Player.transform.position - gameObject.transform.position);
            rotation.x = 0;
            rotation.z = 0;
            // The enemy closes Speed / 3 of the turn in a 60 fps frame; the power of the frame
            // time keeps that turn speed at any frame rate.
            gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, rotation, 1 - Mathf.Pow(1 - Speed / 3f, Time.deltaTime * 60));

            if (Burn == true)
            {
                BurnEffect.Play();
                if (BurnStopStarted == false)
                {
                    BurnStopStarted = true;
                    StartCoroutine(BurnStop()); //stops the burn effect
                }
                // Ticks land 0.5 seconds after starting and then re-arm, so the 8 second burn
                // gives at most about 16 ticks, roughly 80 HP at flame level 0 and 160 at level 3.
                if (BurnDoDamage == true)
                {
                    BurnDoDamage = false;
                    StartCoroutine(BurnDelay());
                }
            }
            else
            {
                BurnEffect.Stop();
            }

            if (Electrify == true)
            {
                ElectricEffect.Play();
                if (ElectrifyStopStarted == false)
                {
                    ElectrifyStopStarted = true;
                    StartCoroutine(ElectrifyStop()); //stops the electric effect
                }
                // Over the 10 second electric effect that is at most about 20 ticks, roughly 200
                // to 440 HP depending on level.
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
    }


    /// <summary>
    /// Physical hits from rockets, chain gun bullets and minigun bullets; upgrade levels 0, 1 and 2
    /// pick the first three damage values and 3 or more the fourth. Hits count only while begin is
    /// set.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
        if (begin == true)
        {
         
            // Rockets are checked here and in OnTriggerEnter, which covers both solid and trigger
            // rocket colliders.
            if (collision.collider.tag == "Rocket") //Rocket Damage level system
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
            if (collision.collider.tag == "Bullet") //Chain Gun Damage level System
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
            if (collision.collider.tag == "MiniGunBullet") //Mini Gun Damage level System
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



    }

    /// <summary>
    /// Trigger hits. Flame and electric hits add direct damage and start a burn or electric effect
    /// if none is active; while one is active they add only the direct damage, without extending
    /// it.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (begin == true)
        {
            if (other.tag == "FlameThrowerBullet") //Flame throwwer damage levels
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

            if (other.tag == "ElectricityGunBullet") //electric bullet damage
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
            if (other.tag == "DoubleBarrelBullet") //Double Barrel Damage level System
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




            if (other.tag == "Rocket") //Rocket Damage level System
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


    }
    /// <summary>
    /// One electric tick. The levels deal 10, 13, 18 and 22 HP, and setting the flag again lets the
    /// next tick be scheduled.
    /// </summary>
    IEnumerator ElectrifyDelay() //Electric Gun Damage level System (Delayed)
    {
        // The wait comes first, so the first tick lands half a second after the effect starts, and
        // the level is read at that moment.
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
    /// Clears Electrify ten seconds after the effect began, which ends new ticks; a tick already
    /// waiting still lands.
    /// </summary>
    IEnumerator ElectrifyStop() //Electric Gun Damage level System Stop (Delayed)
    {
        yield return new WaitForSeconds(10);
        Electrify = false;
        ElectrifyStopStarted = false;
    }

    /// <summary>
    /// fire stays false during the wait, so only one bullet is made per wait.
    /// </summary>
    IEnumerator FireDelay() //randomly sets the time between each bullet being created
    {
        Cooldown1 = Random.Range(0.5f, 2f);
        yield return new WaitForSeconds(Cooldown1);
        fire = true;
    }

    /// <summary>
    /// Takes the bullet as an argument, so each call keeps its own reference even after
    /// BulletSpawned moves on to a newer bullet.
    /// </summary>
    IEnumerator BulletDestroy(GameObject BulletSpawnedC) //destroys the enemy's bullet after a delay
    {
        yield return new WaitForSeconds(5);
        Destroy(BulletSpawnedC);
    }

    /// <summary>
    /// Until this is called, Update does nothing and hits are ignored.
    /// </summary>
    public void ForStageManager() //allows the enemy to start moving on stage 1
    {
        begin = true;
    }

    /// <summary>
    /// Random.Range(0, 101) yields 0 to 100, so cash drops on 50 of 101 rolls and ammo on 30 of
    /// 101; one roll serves both tests, so ammo never drops without cash.
    /// </summary>
    void SpawnPickUps() //this function is used to spawn random chance pickups (ammo and/or cash)
    {
        int chance = Random.Range(0, 101); //chance for pickup spawns
        if (chance > 50)
        {
            GameObject CashDrop = Instantiate(Cash, this.gameObject.transform); // It Spawns a Cash Object && chance > 50 is 50% chance of spawning

            // Unparenting keeps the drop in the scene when the enemy is destroyed.
            CashDrop.transform.parent = null;


        }
        if (chance > 70)
        {
            GameObject AmmoDrop = Instantiate(Ammo, this.gameObject.transform); // It Spawns a Ammo Object && chance > 70 is 30% chance of spawning
            // Height is fixed at 1.5 in world space while the drop is still parented.
            AmmoDrop.transform.position = new Vector3(AmmoDrop.transform.position.x, 1.5f, AmmoDrop.transform.position.z);
            AmmoDrop.transform.parent = null;
            // After unparenting, local scale is world scale, so this undoes any scale inherited
            // from the enemy.
            AmmoDrop.transform.localScale = new Vector3(1, 1, 1);
        }

    }

    /// <summary>
    /// The one second delay leaves time for the blood effect and sound before removal.
    /// </summary>
    IEnumerator ObjDestroy()
    {
        yield return new WaitForSeconds(1);
        Destroy(this.gameObject);
    }

    /// <summary>
    /// One burn tick, half a second after it starts: 5, 7, 8 or 10 HP for flame levels 0, 1, 2 and
    /// 3 or more.
    /// </summary>
    IEnumerator BurnDelay() //Flame Thrower Damage level System (Delayed)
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
    /// The burn ends eight seconds after it began; clearing BurnStopStarted lets a later flame hit
    /// start a new burn.
    /// </summary>
    IEnumerator BurnStop() //Flame Thrower Damage level System Stop (Delayed)
    {
        yield return new WaitForSeconds(8);
        Burn = false;
        BurnStopStarted = false;
    }

}
