/*
 * Runs an enemy that, once ForStageManager sets StartMissle, launches one missile per random
 * cooldown, spins it briefly and then locks its rotation. Its collision and trigger handlers
 * subtract weapon damage from HP and the slider together. The damage comes from a BulletSpawner
 * and the upgrade level from a PowerUpManager, and Start finds both by tag. Flame and electric
 * hits set Burn or Electrify, which Update turns into half-second damage ticks through coroutines
 * that pass flags back and forth. At zero HP it drops pickups, plays its death effects and removes
 * itself a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class EnemyMissle : MonoBehaviour
{
    /// <summary>
    /// True while no StopRotating coroutine is pending; Update clears it when starting one, so the
    /// 2.8 second spin timer is scheduled once per missile.
    /// </summary>
    bool routineStarted = true;
    /// <summary>
    /// Health, kept equal to the slider's value because every hit subtracts from both; Start may
    /// raise it to 300.
    /// </summary>
    private int HP = 150;
    private float PlayerDistance;
    private GameObject Player;
    public GameObject Missle;
    public Transform MissleSpawn;
    public Rigidbody MissleRB;
    /// <summary>
    /// Set by Cooldown and cleared by Update on launch, so one missile is launched per cooldown.
    /// </summary>
    private bool fire;
    public bool rotate;
    private float OffSet;
    /// <summary>
    /// The latest missile; Cooldown and death both destroy it, so at most one launched missile
    /// exists at a time.
    /// </summary>
    private GameObject MissleSpawned;
    /// <summary>
    /// Stays false until the first Cooldown finishes, which keeps Update from touching MissleRB
    /// before any missile exists.
    /// </summary>
    private bool StartFire;
    public GameObject HealthBar;
    public Slider slider;
    public NavMeshAgent NavMesh;
    /// <summary>
    /// Gate for both firing and taking damage; only ForStageManager sets it.
    /// </summary>
    bool StartMissle;
    public PowerUpManager Manager;
    public GameObject Ammo;
    public GameObject Med;
    public GameObject Cash;
    private Transform SpawnPos;
    /// <summary>
    /// True while no BurnDelay tick is pending; Update clears it to start a tick and the tick sets
    /// it back, so only one burn tick waits at a time.
    /// </summary>
    bool BurnDoDamage = true;
    public ParticleSystem BurnEffect;
    bool Burn;
    /// <summary>
    /// Keeps a single BurnStop per burn; BurnStop resets it when it clears Burn.
    /// </summary>
    bool BurnStopStarted;
    /// <summary>
    /// Electric counterparts of the burn flags above, with ElectrifyDelay and ElectrifyStop in the
    /// roles of BurnDelay and BurnStop.
    /// </summary>
    bool ElectricityDoDamage = true;
    public ParticleSystem ElectricEffect;
    bool Electrify;
    bool ElectrifyStopStarted;
    public AudioSource Hurt;
    public ParticleSystem BloodSplatter;
    public AudioSource BloodSplatterAudio;
    /// <summary>
    /// Lets the death sound and blood effect start only once.
    /// </summary>
    bool AudioCheck = true;
    public MeshRenderer ObjectRenderer1;
    /// <summary>
    /// Set on death; it shuts off the whole Update block during the second before the object is
    /// destroyed, though the hit handlers still run.
    /// </summary>
    bool Destroyed;
    /// <summary>
    /// Source of the per-weapon, per-level damage values used by the hit handlers.
    /// </summary>
    BulletSpawner GunsManager;
    /// <summary>
    /// Starts the first Cooldown right away, so the first launch comes 5 to 8 seconds after Start,
    /// or at once if StartMissle is set later than that.
    /// </summary>
    void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        StartCoroutine(Cooldown());
        // With a stopping distance this large, the agent treats any destination closer than a
        // million units as already reached.
        NavMesh.stoppingDistance = 1000000;
        Manager = GameObject.FindGameObjectWithTag("PowerUpsManager").GetComponent<PowerUpManager>();
        GunsManager = GameObject.FindGameObjectWithTag("GunsManager").GetComponent<BulletSpawner>();
        // PlayerPrefs returns 0 for a missing key, which lands in the 150 HP branch.
        int Difficulty = PlayerPrefs.GetInt("Difficulty");

        // Difficulty 9 and up gives 300 HP and 0 through 8 gives 150; a negative value matches
        // neither branch, keeping the field default of 150 and leaving the slider untouched.
        if (Difficulty > 8)
        {
            HP = 300;
            slider.maxValue = 300;
            slider.value = 300;
        }
        else if (Difficulty >= 0)
        {
            HP = 150;
            slider.maxValue = 150;
            slider.value = 150;
        }
    }

    // Update is called once per frame
    void Update()
    {
        MissleSpawn.LookAt(Player.transform); //the sphere shoooting out the missle is always looking at the player
        HealthBar.transform.LookAt(Player.transform); //Health bar always follows the player

        // Nothing below runs until ForStageManager is called, and it stops for good once Destroyed
        // is set.
        if (StartMissle == true && Destroyed == false)
        {
            if (StartFire == true)
            {
                // Runs once per cooldown, because fire is true only between Cooldown ending and
                // this block clearing it.
                if (fire == true)
                {
                    fire = false;
                    rotate = true;
                    PlayerDistance = Vector3.Distance(this.gameObject.transform.position, Player.transform.position); //Offset calclation is found here, based off the player's distance
                    OffSet = PlayerDistance * 4.3f; //same logic as above

                    // Parenting to MissleSpawn starts the missile at the spawn point facing the
                    // player, since MissleSpawn was aimed at the player earlier this frame.
                    MissleSpawned = Instantiate(Missle, MissleSpawn); //spawning in the missle
                    MissleRB = MissleSpawned.GetComponent<Rigidbody>(); //connecting the missle to the class
                    // The forward factor works out to PlayerDistance * 13.7 * 10000; at a distance
                    // of 20 it is (360 - 86) * 10000 = 2,740,000, so the push grows linearly with
                    // range.
                    MissleRB.AddForce(MissleSpawn.transform.forward * ((PlayerDistance * 18) - OffSet) * 10000); //launches the missle with an offset to the vector3.forward where the missle is always infront
                    MissleRB.AddForce(new Vector3(0, 9000000, 0)); //adds an upwards force to the missile
                    MissleSpawned.transform.parent = null; //removes the missle from the enemy
                    // The next Cooldown destroys this missile when it ends, so each missile lives
                    // 5 to 8 seconds.
                    StartCoroutine(Cooldown());
                }
                // Runs in the same frame as the launch, since fire has just been cleared and
                // rotate set; the missile turns 50 degrees per second about its local x axis.
                if (fire == false && rotate == true)
                {
                    MissleRB.transform.Rotate(50 * Time.deltaTime, 0, 0); //spins the missle after being created
                    if (routineStarted == true)
                    {
                        routineStarted = false;
                        StartCoroutine(StopRotating());
                    }

                }
                // Reached only after StopRotating clears rotate, 2.8 seconds after launch; the
                // launch block sets rotate again for the next missile.
                if (rotate == false)
                {
                    MissleRB.constraints = RigidbodyConstraints.FreezeRotation; //locks the rotation so the missile flies smoothly after rotating
                }

            }

            // The death branch runs in one frame only, because Destroyed stops this block from the
            // next frame on, so pickups spawn once.
            if (HP <= 0)
            {
                // Removes the missile in flight along with the enemy.
                Destroy(MissleSpawned);
                Destroyed = true;
                SpawnPickUps();
                if (AudioCheck == true)
                {
                    AudioCheck = false;
                    BloodSplatterAudio.Play();
                    BloodSplatter.Play();
                }
                StartCoroutine(DestroyDelay());
            }

            // One BurnStop runs per burn. It clears Burn eight seconds after the burn began, so
            // hits during a burn do not extend it.
            if (Burn == true)
            {
                BurnEffect.Play();
                if (BurnStopStarted == false)
                {
                    BurnStopStarted = true;
                    StartCoroutine(BurnStop()); //stops the burn effect
                }
                // Each tick lands 0.5 seconds after it starts and then re-arms, so an 8 second
                // burn gives at most about 16 ticks, roughly 80 HP at flame level 0.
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
                // Same tick pattern over ElectrifyStop's 10 seconds: at most about 20 ticks,
                // roughly 200 HP at electric level 0 and 440 at level 3.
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
    /// Ends the spin 2.8 seconds after launch and re-arms routineStarted for the next missile.
    /// </summary>
    IEnumerator StopRotating()
    {
        yield return new WaitForSeconds(2.8f);
        rotate = false;
        routineStarted = true;

    }
    /// <summary>
    /// Waits a whole number of seconds from 5 to 8, since the integer Random.Range excludes its
    /// upper bound of 9, then removes the previous missile and arms the next launch.
    /// </summary>
    IEnumerator Cooldown()
    {
        int timer = Random.Range(5, 9);
        yield return new WaitForSeconds(timer);
        Destroy(MissleSpawned);
        fire = true;
        rotate = true;
        StartFire = true;
    }


    /// <summary>
    /// Physical hits: each weapon tag subtracts the damage value for its current upgrade level,
    /// with levels 0, 1 and 2 picking the first three values and any level of 3 or more the fourth.
    /// Hits count whenever StartMissle is set, including after death while the object waits to be
    /// destroyed.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
        if (StartMissle == true)
        {
            // Rockets are also handled in OnTriggerEnter, so a rocket counts whether its collider
            // is solid or a trigger.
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
    /// Trigger hits. Flame and electric hits deal direct damage and also start a burn or electric
    /// effect whose ticks Update schedules; a hit while one is already active adds only the direct
    /// damage.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (StartMissle == true)
        {
            if (other.tag == "FlameThrowerBullet") //Flame Thrower Damage level System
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
    /// One electric tick: waits half a second, then deals 10, 13, 18 or 22 HP for levels 0, 1, 2
    /// and 3 or more. The level is read when the tick lands, so an upgrade during the effect
    /// applies at once.
    /// </summary>
    IEnumerator ElectrifyDelay() //Electric Gun Damage level System (Delayed)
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
        // Setting the flag again here lets Update schedule the next tick.
        ElectricityDoDamage = true;
    }
    /// <summary>
    /// Clears Electrify ten seconds after the effect began; Update then stops the particles and
    /// starts no new ticks, though a tick already waiting still lands.
    /// </summary>
    IEnumerator ElectrifyStop() //Electric Gun Damage level System Stop (Delayed)
    {
        yield return new WaitForSeconds(10);
        Electrify = false;
        ElectrifyStopStarted = false;
    }
    /// <summary>
    /// Until this is called, Update does nothing and hits are ignored.
    /// </summary>
    public void ForStageManager() //allows the enemy to start moving on stage 1
    {
        StartMissle = true;
    }

    /// <summary>
    /// Random.Range(0, 101) gives 101 integers from 0 to 100, so cash drops on 51 to 100 (50 of 101
    /// rolls) and ammo on 71 to 100 (30 of 101); one roll feeds both tests, so every ammo drop
    /// comes with cash.
    /// </summary>
    void SpawnPickUps()
    {
        int chance = Random.Range(0, 101);
        if (chance > 50)
        {
            GameObject CashDrop = Instantiate(Cash, this.gameObject.transform); // It Spawns a Cash Object && chance > 50 is 50% chance of spawning

            // Unparenting keeps the drop in the scene when this enemy is destroyed a second later.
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
    /// One burn tick: a 0.5 second wait, then 5, 7, 8 or 10 HP for flame levels 0, 1, 2 and 3 or
    /// more, then BurnDoDamage is re-armed.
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
    /// Clears Burn eight seconds after the burn began and re-arms BurnStopStarted, so a later flame
    /// hit starts a new burn.
    /// </summary>
    IEnumerator BurnStop()
    {
        yield return new WaitForSeconds(8);
        Burn = false;
        BurnStopStarted = false;
    }

    /// <summary>
    /// The one second delay gives the blood effect and sound time to play before the enemy is
    /// removed.
    /// </summary>
    IEnumerator DestroyDelay()
    {
        yield return new WaitForSeconds(1);
        Destroy(this.gameObject);
    }
}
