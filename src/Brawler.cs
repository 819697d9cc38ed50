/*
 * Runs a boss enemy that chases the player on the NavMesh, charges at a captured position when the
 * player is 30 to 60 units away, and swipes with a delayed ground slam when the player is close.
 * Tagged player projectiles hit it through the collision and trigger callbacks. Each hit takes a
 * damage value, chosen by the matching upgrade level in PowerUpManager, off both HP and the health
 * slider, and flame or electric hits also start damage-over-time states. Nothing in Update or the
 * hit callbacks runs until ForStageManager has started StartDelay and StartDelay has set
 * StartBrawler. Boolean flags shared between Update and the coroutines act as one-shot guards, so
 * each timer runs once until the coroutine resets its flag.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;
using UnityEngine.UI;

public class Brawler : MonoBehaviour
{

    Vector3 lookDirection;
    GameObject player;

    bool Stop;
    /// <summary>
    /// Taken from this object in Start. Its speed, stoppingDistance and acceleration are rewritten
    /// for each state, and a stoppingDistance of 10000 keeps the agent from moving toward its
    /// destination.
    /// </summary>
    NavMeshAgent NavMeshC;
    /// <summary>
    /// Measured only while not charging and not defeated, so during a charge it keeps the last
    /// chase value; both the charge and swipe checks read it.
    /// </summary>
    public float PlayerDistance;

    public Animator Anim;
    /// <summary>
    /// True when a new ground slam may be scheduled; GroundBreakDelay sets it back once its two
    /// waits are over.
    /// </summary>
    bool BreakGround = true;
    /// <summary>
    /// True from Charge until the boss comes within 3 units of TempDes; while it is set, the chase
    /// block in Update is skipped.
    /// </summary>
    bool ChargeDes;
    /// <summary>
    /// Set by WaitForCharge so that Update captures the player's position into TempDes once on the
    /// next frame.
    /// </summary>
    bool PickDes;

    public Vector3 TempDes;

    public ParticleSystem ChargeParticle;
    public ParticleSystem GroundBreak;
    /// <summary>
    /// Distance to TempDes, recomputed only while ChargeDes is true; the stop check reads whatever
    /// value it last held.
    /// </summary>
    public float StopFloat;
    /// <summary>
    /// Set when a charge window opens and cleared by ChargeCooldown after 3 s.
    /// </summary>
    bool charged;
    /// <summary>
    /// Number of charges started in the current window.
    /// </summary>
    int i;
    /// <summary>
    /// With Difficulty 0 or below (GetInt returns 0 for a missing key) no tier in Start matches, so
    /// HP stays 400 and the slider keeps its Inspector values.
    /// </summary>
    public float HP = 400;

    /// <summary>
    /// True when a burn tick may be scheduled; BurnDelay sets it back after dealing its damage.
    /// </summary>
    bool BurnDoDamage = true;
    bool ElectricityDoDamage = true;

    public Slider slider;

    /// <summary>
    /// Cleared on the first frame HP is zero or below, so the blood effects play once.
    /// </summary>
    bool AudioCheck = true;

    bool defeated;

    /// <summary>
    /// Spawned as a child of Target each time a slam lands.
    /// </summary>
    public GameObject DamageSphere;
    public Transform Target;// point of player attack
    public AudioSource GroundBreaking;
    public bool StartBrawler;
    /// <summary>
    /// Upgrade levels are read from it on every hit and every debuff tick.
    /// </summary>
    public PowerUpManager Manager;

    //pickups
    public GameObject Ammo;
    public GameObject Med;
    public GameObject Cash;
    Transform SpawnPos;

    public ParticleSystem BurnEffect;//used to play burn effect
    /// <summary>
    /// Set by flamethrower trigger hits and cleared by BurnStop; while it stays true, Update keeps
    /// the effect playing and schedules ticks.
    /// </summary>
    bool Burn;
    /// <summary>
    /// Makes sure only one BurnStop timer runs for each burn.
    /// </summary>
    bool BurnStopStarted;

    public ParticleSystem ElectricEffect;//used to play electric effect
    /// <summary>
    /// Set by electric trigger hits and cleared by ElectrifyStop after 10 s.
    /// </summary>
    bool Electrify;
    bool ElectrifyStopStarted;


    public AudioSource Hurt;

    public ParticleSystem BloodSplatter;
    public AudioSource BloodSplatterAudio;

    //gun damage access
    BulletSpawner GunsManager;

    private int Difficulty;

    /// <summary>
    /// FindGameObjectWithTag returns null when no object carries the tag, so the PowerUpsManager
    /// and GunsManager lookups throw unless those objects exist in the scene.
    /// </summary>
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        NavMeshC = this.gameObject.GetComponent<NavMeshAgent>();
        Anim = this.gameObject.GetComponent<Animator>();
        StartBrawler = false;
        GameObject PowerUps = GameObject.FindGameObjectWithTag("PowerUpsManager");
        Manager = PowerUps.GetComponent<PowerUpManager>();

        //gun damage access
        GunsManager = GameObject.FindGameObjectWithTag("GunsManager").GetComponent<BulletSpawner>();

        // Tiers are 1 → 150, 2 → 200, 3–7 → 300, 8–9 → 800 and 10 or more → 1200; for example,
        // difficulty 9 gives 800. The slider's max and value are set together so the bar starts
        // full.
        Difficulty = PlayerPrefs.GetInt("Difficulty");
        if (Difficulty == 1)
        {
            HP = 150;
            slider.maxValue = 150;
            slider.value = 150;
        }
        else if (Difficulty == 2)
        {
            HP = 200;
            slider.maxValue = 200;
            slider.value = 200;
        }
        else if (Difficulty >= 3 && Difficulty < 8)
        {
            HP = 300;
            slider.maxValue = 300;
            slider.value = 300;
        }
        else if (Difficulty >= 8 && Difficulty < 10)
        {
            HP = 800;
            slider.maxValue = 800;
            slider.value = 800;
        }
        else if (Difficulty >= 10)
        {
            HP = 1200;
            slider.maxValue = 1200;
            slider.value = 1200;
        }

    }




    /// <summary>
    /// Each frame runs in this order: the defeated latch, chase, charge, swipe, death and then the
    /// debuffs, all gated by StartBrawler.
    /// </summary>
    void Update()
    {
        if (StartBrawler)
        {
            // AudioCheck is cleared on the first frame HP reaches zero. Defeated then becomes true
            // from the next frame and stops the chase, the charge, the swipe and the slam.
            if (!AudioCheck)
            {
                defeated = true;
            }

            //charge attack is started
            if (!ChargeDes && !defeated)
            {
                // Speed 5 and stopping distance 15 are applied again every frame, which replaces
                // the 50 and 0 a charge set once ChargeDes clears.
                NavMeshC.speed = 5;
                NavMeshC.stoppingDistance = 15;
                NavMeshC.destination = player.transform.position;
                PlayerDistance = Vector3.Distance(this.gameObject.transform.position, player.transform.position);
            }
            if (!defeated)
            {
                //charge at where player is stationed.
                if (ChargeDes && PickDes)
                {
                    // PickDes is cleared first so TempDes is captured only once per charge.
                    PickDes = false;
                    TempDes = player.transform.position;
                }
                //Charge Attack
                if (ChargeDes)
                {
                    StopFloat = Vector3.Distance(this.gameObject.transform.position, TempDes);
                }
                // A distance is never negative, so only the under-3 bound decides when a charge
                // ends.
                if (StopFloat > -10 && StopFloat < 3)
                {
                    ChargeDes = false;
                    PickDes = false;
                    Anim.SetBool("Charge", false);
                    ChargeParticle.Stop();
                }
                // i caps this at two charges per cooldown window, and a charge starts only once
                // the last one's flex and run are over. ChargeCooldown resets both charged and i
                // after 3 s.
                if (charged && i < 2 && !Anim.GetBool("Flex") && !Anim.GetBool("Charge"))
                {
                    Charge();
                    i++;
                }
                // The window opens after the charge check, so a window opened in this frame first
                // allows a charge on the next frame. For example, at distance 45 with no window
                // open, charged is set now and Charge runs next frame with i going to 1.
                if (PlayerDistance > 30 && PlayerDistance < 60 && !charged)
                {
                    charged = true;
                    StartCoroutine(ChargeCooldown());
                }
            }


            if (!defeated)
            {
                // swipe attack
                if ((PlayerDistance > 0 && PlayerDistance < 11) || (PlayerDistance > 10 && PlayerDistance < 15))
                {
                    Anim.SetBool("Swipe", true);
                    if (BreakGround)
                    {
                        // Clearing the flag before starting the coroutine keeps only one slam
                        // pending, however many frames the swipe lasts.
                        BreakGround = false;
                        StartCoroutine(GroundBreakDelay());
                    }
                }
                else
                {
                    Anim.SetBool("Swipe", false);
                }
            }



            //if hp is zero. player destroys boss
            if (HP <= 0)
            {
                // Runs every frame while HP is zero or below. The huge stopping distance keeps the
                // agent from moving toward its destination.
                Anim.SetBool("Defeated", true);
                NavMeshC.stoppingDistance = 10000;

                //BLood effects
                if (AudioCheck)
                {
                    AudioCheck = false;
                    BloodSplatterAudio.Play();
                    BloodSplatter.Play();
                }
                // A new DestroyObject starts on every dead frame. The first one to finish destroys
                // the object, and coroutines on a destroyed object stop with it.
                StartCoroutine(DestroyObject());
                GroundBreak.Stop();
                ChargeParticle.Stop();
            }

            //burn debuff effect. gets called when player uses flamethrower against enemy
            if (Burn)
            {
                BurnEffect.Play();
                if (!BurnStopStarted)
                {
                    BurnStopStarted = true;
                    StartCoroutine(BurnStop());//times how long the burn effect stays on the enemy
                }
                if (BurnDoDamage)
                {
                    BurnDoDamage = false;
                    StartCoroutine(BurnDelay());//times how long until enemy takes damage from burn. enemy will continue to take damage with cooldowns until burnstop is done
                }
            }
            else
            {
                BurnEffect.Stop();//stops effect
            }
            //electric debuff
            if (Electrify)
            {
                ElectricEffect.Play();
                if (!ElectrifyStopStarted)
                {
                    ElectrifyStopStarted = true;
                    StartCoroutine(ElectrifyStop());//times how long the electrify effect stays on the enemy
                }
                if (ElectricityDoDamage)
                {
                    ElectricityDoDamage = false;
                    StartCoroutine(ElectrifyDelay());//times how long until enemy takes damage from electrify. enemy will continue to take damage with cooldowns until electrify stop is done
                }
            }
            else
            {
                ElectricEffect.Stop();

            }

        }
    }

    //charge function reactivate for two charges
    void Charge()
    {
        // ChargeDes is set first so Update stops chasing, and the huge stopping distance keeps the
        // boss in place for the 1 s Flex wind-up.
        ChargeDes = true;
        NavMeshC.stoppingDistance = 10000;
        Anim.SetBool("Flex", true);

        StartCoroutine(WaitForCharge());
    }
    /// <summary>
    /// After the wind-up the destination is set straight away. With stoppingDistance 0, speed 50
    /// and acceleration 100 the agent runs all the way to the captured point.
    /// </summary>
    IEnumerator WaitForCharge()
    {
        yield return new WaitForSeconds(1f);
        ChargeParticle.Play();
        TempDes = player.transform.position;
        NavMeshC.destination = TempDes;
        ChargeDes = true;
        PickDes = true;
        Anim.SetBool("Flex", false);
        Anim.SetBool("Charge", true);
        //speed of charge
        NavMeshC.stoppingDistance = 0f;
        NavMeshC.acceleration = 100;
        NavMeshC.angularSpeed = 270;
        NavMeshC.speed = 50;
    }

    /// <summary>
    /// Reopens the charge window; if the player is still 30 to 60 away, a new window opens on the
    /// next frame.
    /// </summary>
    IEnumerator ChargeCooldown()
    {
        yield return new WaitForSeconds(3f);
        charged = false;
        i = 0;
    }
    /// <summary>
    /// The slam lands 1.5 s after the swipe starts and only if the boss is not defeated. The
    /// further 1.1 s wait means slams come at most once every 2.6 s.
    /// </summary>
    IEnumerator GroundBreakDelay()
    {
        yield return new WaitForSeconds(1.5f);
        if (!defeated)
        {
            GroundBreak.Play();
            GroundBreaking.Play();
            Instantiate(DamageSphere, Target);
        }
        yield return new WaitForSeconds(1.1f);
        BreakGround = true;
    }

    //player bullet damage to enemy
    private void OnCollisionEnter(Collision collision)
    {
        // Hits count only after StartBrawler is set. Each tag picks its damage by upgrade level 0,
        // 1 or 2, and any level of 3 or more uses the highest tier. Slider and HP drop by the same
        // amount, so the bar follows HP.
        if (StartBrawler)
        {
            if (collision.collider.tag == "Rocket")
            {
                // For example, RocketDamageIncrease 5 falls into the >= 3 branch and deals
                // Damage14.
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
            // Bullet damage is chosen by ChainDamageIncrease rather than by a bullet-specific
            // level.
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
    }
    /// <summary>
    /// Flame and electric hits set their state only if it is off. A hit during an active burn or
    /// shock deals its direct damage but does not restart or extend the timer.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (StartBrawler)
        {
            if (other.tag == "FlameThrowerBullet")
            {
                if (Manager.FlameDamageIncrease == 0)
                {
                    slider.value -= GunsManager.Damage21;
                    HP -= GunsManager.Damage21;
                    if (!Burn)
                    {
                        Burn = true;
                    }
                }
                else if (Manager.FlameDamageIncrease == 1)
                {
                    slider.value -= GunsManager.Damage22;
                    HP -= GunsManager.Damage22;
                    if (!Burn)
                    {
                        Burn = true;
                    }
                }
                else if (Manager.FlameDamageIncrease == 2)
                {
                    slider.value -= GunsManager.Damage23;
                    HP -= GunsManager.Damage23;
                    if (!Burn)
                    {
                        Burn = true;
                    }
                }
                else if (Manager.FlameDamageIncrease >= 3)
                {
                    slider.value -= GunsManager.Damage24;
                    HP -= GunsManager.Damage24;
                    if (!Burn)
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
                    if (!Electrify)
                    {
                        Electrify = true;
                    }
                }
                else if (Manager.ElectricDamage == 1)
                {
                    slider.value -= GunsManager.Damage32;
                    HP -= GunsManager.Damage32;
                    if (!Electrify)
                    {
                        Electrify = true;
                    }
                }
                else if (Manager.ElectricDamage == 2)
                {
                    slider.value -= GunsManager.Damage33;
                    HP -= GunsManager.Damage33;
                    if (!Electrify)
                    {
                        Electrify = true;
                    }
                }
                else if (Manager.ElectricDamage >= 3)
                {
                    slider.value -= GunsManager.Damage34;
                    HP -= GunsManager.Damage34;
                    if (!Electrify)
                    {
                        Electrify = true;
                    }
                }
                Hurt.Play();
            }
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
            // Rocket is handled here as well as in OnCollisionEnter, so a rocket that uses a
            // trigger collider also deals damage.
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
        
    }
    //delay to take electrify debuff damage
    IEnumerator ElectrifyDelay()
    {
        // One shock tick waits 0.5 s and then deals 10, 13, 18 or 22 by level. Over a 10 s shock
        // that comes to roughly 20 ticks, for example about 200 damage at level 0.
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
        // The next tick is scheduled only if Update still sees Electrify, but a tick already
        // waiting when ElectrifyStop runs still lands.
        ElectricityDoDamage = true;
    }
    //stop electrify effect
    IEnumerator ElectrifyStop()
    {
        // Counted from the first electric hit; clearing ElectrifyStopStarted lets a later hit
        // begin a new 10 s shock.
        yield return new WaitForSeconds(10f);
        Electrify = false;
        ElectrifyStopStarted = false;
    }
    IEnumerator DestroyObject()
    {
        // The 3 s wait gives the death animation and blood effects time to play before the object
        // is removed.
        yield return new WaitForSeconds(3f);

        SpawnPickUps();
        Destroy(this.gameObject);
    }
    public IEnumerator StartDelay()
    {
        yield return new WaitForSeconds(0.2f);
        StartBrawler = true;
    }
    public void ForStageManager()
    {
        // Entry point for starting the boss; StartBrawler turns true 0.2 s after this call.
        StartCoroutine(StartDelay());
    }
    /// <summary>
    /// The roll is 0–100 inclusive; values 71–100 drop cash and 51–70 drop ammo.
    /// </summary>
    void SpawnPickUps()
    {
        // Values 0–50, 51 of the 101 possible rolls, drop nothing. Cash is unparented so it
        // survives when the boss is destroyed.
        int RandomNumber = Random.Range(0, 101);
        if (RandomNumber > 70)
        {
            Instantiate(Cash, this.gameObject.transform).transform.parent = null;
        }
        else if (RandomNumber > 50)
        {
            GameObject TempObject = Instantiate(Ammo, this.gameObject.transform);
            // Ammo is spawned under the boss's transform, so it is moved to height 1.5, unparented
            // and given a scale of 1 before the boss is destroyed.
            TempObject.transform.position = new Vector3(TempObject.transform.position.x, 1.5f, TempObject.transform.position.z);
            TempObject.transform.parent = null;
            TempObject.transform.localScale = new Vector3(1, 1, 1);
        }

    }
    //delay before burn debuff does another tick
    IEnumerator BurnDelay()
    {
        // One burn tick deals 5, 7, 8 or 10 by level. Over an 8 s burn that comes to roughly 16
        // ticks, for example about 160 damage at level 3 or above.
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
    //stop burn effect
    IEnumerator BurnStop()
    {
        // Counted from the first flame hit; clearing BurnStopStarted lets a later hit begin a new
        // 8 s burn.
        yield return new WaitForSeconds(8f);
        Burn = false;
        BurnStopStarted = false;
    }
}
