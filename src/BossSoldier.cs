/*
 * Boss enemy that stays idle until ForStageManager sets StartBoss. After that it turns toward the
 * player, fires bullets, stomps when the player is close, launches missiles at the three spawn
 * points nearest the player, and runs to a random spawn point after enough hits. Hits arrive
 * through OnCollisionEnter and OnTriggerEnter, which pick a damage value from BulletSpawner by
 * weapon tag and PowerUpManager upgrade level and subtract it from both HP and the health slider.
 * Coroutines act as timers that flip the flags fire, Stomp, Done, Burn and Electrify, and Update
 * reads these flags each frame to decide what to do. Start must run first, since it finds the
 * tagged scene objects and fills the two 13-slot arrays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class BossSoldier : MonoBehaviour
{
    /// <summary>
    /// Starting health. Death begins only once HP drops below zero; a value of exactly 0 does not
    /// trigger it.
    /// </summary>
    private int HP = 12000;
    private GameObject Player;
    private NavMeshAgent NavMeshC;
    public Animator Anim;
    /// <summary>
    /// True while the NavMeshAgent carries the boss to a spawn point. During that time Update
    /// neither turns the boss toward the player nor fires.
    /// </summary>
    private bool Running;
    /// <summary>
    /// Index into TransformArray, so its range is 0 to 12.
    /// </summary>
    public int MoveSpot;
    public float CurrentDistance;
    /// <summary>
    /// Weighted hit tally: bullets, flames, electric, double barrel and minigun hits add 2, rocket
    /// collisions add 10, and rocket triggers add 20. Reaching 90 sends the boss running to a new
    /// spot.
    /// </summary>
    private int HitCounter;
    public PowerUpManager Manager;
    public GameObject HealthBar;
    public Image HealthBar1;
    public Image HealthBar2;
    public Text HealthText;
    public bool StartBoss;
    public Slider slider;
    private float Speed = 1f;
    public GameObject Bullet;
    public Transform BulletSpawn;
    /// <summary>
    /// Shot-ready flag. The bullet block and the stomp clear it, and FireDelay and ParticleDelay
    /// set it back.
    /// </summary>
    private bool fire = true;
    public AudioSource Fire;
    private GameObject BulletSpawned;
    private Rigidbody BulletRB;
    public GameObject Target;
    public float Cooldown1;
    public float PlayerDistance;
    public GameObject StompSphere;
    public GameObject StompSphereCollider;
    public ParticleSystem GroundBreak;
    /// <summary>
    /// True when a stomp may start. It is cleared for the whole stomp cycle, which also blocks
    /// shooting.
    /// </summary>
    private bool Stomp = true;

    public GameObject TransformsParent;
    /// <summary>
    /// Spawn1 to Spawn13 become TransformArray[0] to [12]. Each one serves both as a missile launch
    /// point and as a run destination.
    /// </summary>
    public Transform Spawn1;
    public Transform Spawn2;
    public Transform Spawn3;
    public Transform Spawn4;
    public Transform Spawn5;
    public Transform Spawn6;
    public Transform Spawn7;
    public Transform Spawn8;
    public Transform Spawn9;
    public Transform Spawn10;
    public Transform Spawn11;
    public Transform Spawn12;
    public Transform Spawn13;

    /// <summary>
    /// Target1 to Target13 pair by index with the spawn points and are shown as lock-on markers
    /// while a missile volley is active.
    /// </summary>
    public MeshRenderer Target1;
    public MeshRenderer Target2;
    public MeshRenderer Target3;
    public MeshRenderer Target4;
    public MeshRenderer Target5;
    public MeshRenderer Target6;
    public MeshRenderer Target7;
    public MeshRenderer Target8;
    public MeshRenderer Target9;
    public MeshRenderer Target10;
    public MeshRenderer Target11;
    public MeshRenderer Target12;
    public MeshRenderer Target13;

    private Transform[] TransformArray;
    private MeshRenderer[] TargetObjects;
    /// <summary>
    /// Sentinels for the nearest-distance search. They must be back at 100000 before each
    /// FindClosestTargets call, which MissleReset ensures.
    /// </summary>
    public float Min1 = 100000;
    public float Min2 = 100000;
    public float Min3 = 100000;
    /// <summary>
    /// Loop counter kept as a field and reused by both Start and FindClosestTargets.
    /// </summary>
    private int i;
    /// <summary>
    /// Missile-volley-ready flag. It is cleared when a volley launches and set again at the end of
    /// MissleReset.
    /// </summary>
    private bool Done = true;
    public int MinI1;
    public int MinI2;
    public int MinI3;
    public GameObject Missle;
    public AudioSource LockOn;
    public ParticleSystem BurnEffect;
    /// <summary>
    /// Burn, Electrify and their two companion flags work the same way. One flag marks the effect
    /// as active, one makes sure only a single stop timer runs, and one limits damage to a single
    /// pending tick.
    /// </summary>
    private bool Burn;
    private bool BurnStopStarted;
    private bool BurnDoDamage = true;
    public ParticleSystem ElectricEffect;
    private bool Electrify;
    private bool ElectrifyStopStarted;
    private bool ElectricityDoDamage = true;
    public AudioSource Hurt;
    private BulletSpawner GunsManager;

    // Start is called before the first frame update
    void Start()
    {
        // Both arrays hold exactly 13 entries, matching the 13 Spawn and Target fields and the
        // bound of 13 used in every loop here.
        TransformArray = new Transform[13];
        TargetObjects = new MeshRenderer[13];
        // Detaching TransformsParent from the boss keeps it from following the boss as it moves.
        TransformsParent.transform.parent = null;
        // Each of these tags must exist in the scene. FindGameObjectWithTag returns null when
        // nothing matches, and calling GetComponent on that null throws.
        Player = GameObject.FindGameObjectWithTag("Player");
        NavMeshC = gameObject.GetComponent<NavMeshAgent>();
        Anim = gameObject.GetComponent<Animator>();
        Manager = GameObject.FindGameObjectWithTag("PowerUpsManager").GetComponent<PowerUpManager>();
        HealthBar1 = GameObject.FindGameObjectWithTag("SoldierHealthBar").GetComponent<Image>();
        HealthBar2 = GameObject.FindGameObjectWithTag("SoldierHealthBarFill").GetComponent<Image>();
        HealthText = GameObject.FindGameObjectWithTag("SoldierText").GetComponent<Text>();
        HealthBar = GameObject.FindGameObjectWithTag("SoldierHealthBarSlider");
        GunsManager = GameObject.FindGameObjectWithTag("GunsManager").GetComponent<BulletSpawner>();

        TransformArray[0] = Spawn1;
        TransformArray[1] = Spawn2;
        TransformArray[2] = Spawn3;
        TransformArray[3] = Spawn4;
        TransformArray[4] = Spawn5;
        TransformArray[5] = Spawn6;
        TransformArray[6] = Spawn7;
        TransformArray[7] = Spawn8;
        TransformArray[8] = Spawn9;
        TransformArray[9] = Spawn10;
        TransformArray[10] = Spawn11;
        TransformArray[11] = Spawn12;
        TransformArray[12] = Spawn13;

        TargetObjects[0] = Target1;
        TargetObjects[1] = Target2;
        TargetObjects[2] = Target3;
        TargetObjects[3] = Target4;
        TargetObjects[4] = Target5;
        TargetObjects[5] = Target6;
        TargetObjects[6] = Target7;
        TargetObjects[7] = Target8;
        TargetObjects[8] = Target9;
        TargetObjects[9] = Target10;
        TargetObjects[10] = Target11;
        TargetObjects[11] = Target12;
        TargetObjects[12] = Target13;

        // Hides all markers at start. Any Target field left unassigned makes this line throw.
        for (i = 0; i < 13; i++)
        {
            TargetObjects[i].enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Everything below is gated on StartBoss, so the boss does nothing until ForStageManager
        // is called.
        if (StartBoss)
        {
            // Fetched every frame while active. The damage handlers subtract from this slider
            // reference.
            slider = HealthBar.GetComponent<Slider>();
            HealthBar1.enabled = true;
            HealthBar2.enabled = true;
            HealthText.enabled = true;

            if (Running == false)
            {
                // Zeroing x and z keeps the turn about the vertical axis. The boss closes Speed / 3
                // of the turn in a 60 fps frame, and the power of the frame time keeps that turn
                // speed at any frame rate.
                Quaternion rot = Quaternion.LookRotation(Player.transform.position - this.gameObject.transform.position);
                rot.x = 0; rot.z = 0;
                this.gameObject.transform.rotation = Quaternion.Slerp(this.gameObject.transform.rotation, rot, 1 - Mathf.Pow(1 - Speed / 3f, Time.deltaTime * 60));
            }

            // Hides the health bar UI and switches the animator to Destroy. DestroyObj then
            // removes the boss 1.5 s later.
            if (HP < 0)
            {
                HealthBar1.enabled = false;
                HealthBar2.enabled = false;
                HealthText.enabled = false;
                Anim.SetBool("Start", false);
                Anim.SetBool("Stomp", false);
                Anim.SetBool("Run", false);
                Anim.SetBool("Destroy", true);
                StartCoroutine(DestroyObj());
            }

            PlayerDistance = Vector3.Distance(this.gameObject.transform.position, Player.transform.position);
            // A stomp starts within 10 units of the player. Clearing fire and Stomp stops shooting
            // until ParticleDelay restores fire after 1 s and Stomp after 2.1 s, so stomps come at
            // most every 2.1 s.
            if (PlayerDistance < 10f && Stomp == true)
            {
                Stomp = false;
                fire = false;
                Anim.SetBool("Start", false);
                Anim.SetBool("Stomp", true);
                StartCoroutine(ParticleDelay());  
            }

            // fire is cleared per shot and restored by FireDelay, giving one bullet every
            // 0.1 to 0.3 s.
            if (fire == true && StartBoss == true && Stomp == true && Running == false)
            {
                Anim.SetBool("Start", true);
                fire = false;
                // The bullet is created under BulletSpawn to take its position and rotation, then
                // unparented so it moves on its own.
                BulletSpawned = Instantiate(Bullet, BulletSpawn);
                BulletSpawned.transform.parent = null;
                BulletRB = BulletSpawned.GetComponent<Rigidbody>();
                float dis = Vector3.Distance(Player.transform.position, this.gameObject.transform.position);
                // Force grows with player distance so far shots still reach. It is one push, so it
                // takes the 60 fps frame time, whatever the frame rate: 20 units give 2000.
                BulletRB.AddForce(Target.transform.forward * (1f / 60f) * dis * 6000);
                Fire.Play();
                StartCoroutine(FireDelay());
            }

            // Only one missile volley runs at a time. Done returns after 2.5 s plus a 3 to 5 s
            // cooldown, so volleys start 5.5 to 7.5 s apart.
            if (Done == true)
            {
                Done = false;
                FindClosestTargets();

                // Each missile is spawned as a child of the chosen spawn point, and the marker at
                // the same index is shown.
                Instantiate(Missle, TransformArray[MinI1]);
                TargetObjects[MinI1].enabled = true;

                Instantiate(Missle, TransformArray[MinI2]);
                TargetObjects[MinI2].enabled = true;

                Instantiate(Missle, TransformArray[MinI3]);
                TargetObjects[MinI3].enabled = true;
                LockOn.Play();
                StartCoroutine(MissleReset());
            }

            // For example, 45 bullet hits at 2 each, or 9 rocket collisions at 10 each, reach 90.
            // The counter then resets and the integer Random.Range(0, 13) picks a spot from 0 to
            // 12.
            if (HitCounter >= 90)
            {
                HitCounter = 0;
                MoveSpot = Random.Range(0, 13);
                // A stopping distance of 0 lets the agent reach the point itself, so the 1.5-unit
                // arrival check below can succeed.
                NavMeshC.stoppingDistance = 0f;
                NavMeshC.acceleration = 50f;
                NavMeshC.speed = 15f;
                NavMeshC.destination = TransformArray[MoveSpot].position;
                Running = true;
                Anim.SetBool("Stomp", false);
                Anim.SetBool("Start", false);
                Anim.SetBool("Run", true);
            }

            // This check runs every frame, even when the boss is not running. Coming within 1.5
            // units of MoveSpot clears Running, which resumes turning and shooting.
            CurrentDistance = Vector3.Distance(TransformArray[MoveSpot].position, this.gameObject.transform.position);
            if(CurrentDistance < 1.5f)
            {     
                Running = false;
                Anim.SetBool("Run", false);
            }

            // One BurnStop runs per burn and clears Burn 8 s after the burn began. Damage ticks
            // every 0.5 s.
            if (Burn == true)
            {
                // At level 0, about 16 ticks of 5 fit in the 8 s window, roughly 80 HP per burn.
                // Further flame hits during a burn do not extend it.
                BurnEffect.Play();
                if (BurnStopStarted == false)
                {
                    BurnStopStarted = true;
                    StartCoroutine(BurnStop());
                }
                if(BurnDoDamage == true)
                {
                    BurnDoDamage = false;
                    StartCoroutine(BurnDelay());
                }
            }
            else
            {
                BurnEffect.Stop();
            }

            // Mirrors the burn logic. ElectrifyStop clears the effect after 10 s, and
            // ElectrifyDelay ticks damage every 0.5 s; at level 0 that is up to about 20 ticks of
            // 10.
            if (Electrify == true)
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
    }
    /// <summary>
    /// Handles physical hits from rockets, bullets and minigun rounds. The upgrade level chooses
    /// the damage tier, and levels of 3 or more use the fourth tier.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
        if (StartBoss == true)
        {
            if (collision.collider.tag == "Rocket")
            {
                if (Manager.RocketDamageIncrease == 0)
                {
                    // Slider and HP are lowered by the same amount, so the bar moves in step with
                    // health.
                    slider.value = slider.value - GunsManager.Damage11;
                    HP = HP - GunsManager.Damage11;
                }
                else if (Manager.RocketDamageIncrease == 1)
                {
                    slider.value = slider.value - GunsManager.Damage12;
                    HP = HP - GunsManager.Damage12;
                }
                else if (Manager.RocketDamageIncrease == 2)
                {
                    slider.value = slider.value - GunsManager.Damage13;
                    HP = HP - GunsManager.Damage13;
                }

                else if (Manager.RocketDamageIncrease >= 3)
                {
                    slider.value = slider.value - GunsManager.Damage14;
                    HP = HP - GunsManager.Damage14;
                }
                Hurt.Play();
                HitCounter = HitCounter + 10;
            }
            if (collision.collider.tag == "Bullet")
            {
                if (Manager.ChainDamageIncrease == 0)
                {
                    slider.value = slider.value - GunsManager.Damage01;
                    HP = HP - GunsManager.Damage01;
                }

                else if (Manager.ChainDamageIncrease == 1)
                {
                    slider.value = slider.value - GunsManager.Damage02;
                    HP = HP - GunsManager.Damage02;
                }
                else if (Manager.ChainDamageIncrease == 2)
                {
                    slider.value = slider.value - GunsManager.Damage03;
                    HP = HP - GunsManager.Damage03;
                }
                else if (Manager.ChainDamageIncrease >= 3)
                {
                    slider.value = slider.value - GunsManager.Damage04;
                    HP = HP - GunsManager.Damage04;
                }
                Hurt.Play();
                HitCounter = HitCounter + 2;
            }

            if (collision.collider.tag == "MiniGunBullet")
            {
                if (Manager.MiniGunDamage == 0)
                {
                    slider.value = slider.value - GunsManager.Damage51;
                    HP = HP - GunsManager.Damage51;
                }
                else if (Manager.MiniGunDamage == 1)
                {
                    slider.value = slider.value - GunsManager.Damage52;
                    HP = HP - GunsManager.Damage52;
                }
                else if (Manager.MiniGunDamage == 2)
                {
                    slider.value = slider.value - GunsManager.Damage53;
                    HP = HP - GunsManager.Damage53;
                }
                else if (Manager.MiniGunDamage >= 3)
                {
                    slider.value = slider.value - GunsManager.Damage54;
                    HP = HP - GunsManager.Damage54;
                }
                Hurt.Play();
                HitCounter = HitCounter + 2;
            }
        }
    }
    /// <summary>
    /// Handles trigger hits from flames, electric shots, double-barrel pellets and rockets. Flame
    /// and electric hits also switch on their damage-over-time effect.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (StartBoss == true)
        {
            if (other.tag == "FlameThrowerBullet")
            {
                if (Manager.FlameDamageIncrease == 0)
                {
                    slider.value = slider.value - GunsManager.Damage21;
                    HP = HP - GunsManager.Damage21;
                    // Setting Burn only starts the effect. Update launches BurnStop and BurnDelay,
                    // so hits during an active burn add impact damage but no extra duration.
                    if (Burn != true)
                    {
                        Burn = true;
                    }
                }
                else if (Manager.FlameDamageIncrease == 1)
                {
                    slider.value = slider.value - GunsManager.Damage22;
                    HP = HP - GunsManager.Damage22;
                    if (Burn != true)
                    {
                        Burn = true;
                    }
                }
                else if (Manager.FlameDamageIncrease == 2)
                {
                    slider.value = slider.value - GunsManager.Damage23;
                    HP = HP - GunsManager.Damage23;
                    if (Burn != true)
                    {
                        Burn = true;
                    }
                }
                else if (Manager.FlameDamageIncrease >= 3)
                {
                    slider.value = slider.value - GunsManager.Damage24;
                    HP = HP - GunsManager.Damage24;
                    if (Burn != true)
                    {
                        Burn = true;
                    }
                }
                Hurt.Play();
                HitCounter = HitCounter + 2;
            } 

            if (other.tag == "ElectricityGunBullet")
            {
                if (Manager.ElectricDamage == 0)
                {
                    slider.value = slider.value - GunsManager.Damage31;
                    HP = HP - GunsManager.Damage31;
                    if (Electrify != true)
                    {
                        Electrify = true;
                    }
                }
                else if (Manager.ElectricDamage == 1)
                {
                    slider.value = slider.value - GunsManager.Damage32;
                    HP = HP - GunsManager.Damage32;
                    if (Electrify != true)
                    {
                        Electrify = true;
                    }
                }
                else if (Manager.ElectricDamage == 2)
                {
                    slider.value = slider.value - GunsManager.Damage33;
                    HP = HP - GunsManager.Damage33;
                    if (Electrify != true)
                    {
                        Electrify = true;
                    }
                }
                else if (Manager.ElectricDamage >= 3)
                {
                    slider.value = slider.value - GunsManager.Damage34;
                    HP = HP - GunsManager.Damage34;
                    if (Electrify != true)
                    {
                        Electrify = true;
                    }
                }
                Hurt.Play();
                HitCounter = HitCounter + 2;
            }

            if (other.tag == "DoubleBarrelBullet")
            {
                if (Manager.DoubleBarrelDamage == 0)
                {
                    slider.value = slider.value - GunsManager.Damage41;
                    HP = HP - GunsManager.Damage41;
                }
                else if (Manager.DoubleBarrelDamage == 1)
                {
                    slider.value = slider.value - GunsManager.Damage42;
                    HP = HP - GunsManager.Damage42;
                }
                else if (Manager.DoubleBarrelDamage == 2)
                {
                    slider.value = slider.value - GunsManager.Damage43;
                    HP = HP - GunsManager.Damage43;
                }
                else if (Manager.DoubleBarrelDamage == 3)
                {
                    slider.value = slider.value - GunsManager.Damage44;
                    HP = HP - GunsManager.Damage44;
                }
                Hurt.Play();
                HitCounter = HitCounter + 2;
            }
            // A rocket that enters this trigger adds 20 to HitCounter, twice the weight of a
            // rocket collision.
            if (other.tag == "Rocket")
            {
                if (Manager.RocketDamageIncrease == 0)
                {
                    slider.value = slider.value - GunsManager.Damage11;
                    HP = HP - GunsManager.Damage11;
                }

                else if (Manager.RocketDamageIncrease == 1)
                {
                    slider.value = slider.value - GunsManager.Damage12;
                    HP = HP - GunsManager.Damage12;
                }

                else if (Manager.RocketDamageIncrease == 2)
                {
                    slider.value = slider.value - GunsManager.Damage13;
                    HP = HP - GunsManager.Damage13;
                }

                else if (Manager.RocketDamageIncrease >= 3)
                {
                    slider.value = slider.value - GunsManager.Damage14;
                    HP = HP - GunsManager.Damage14;
                }
                Hurt.Play();
                HitCounter = HitCounter + 20;
            }
        }

    }
    /// <summary>
    /// One electric tick: it waits 0.5 s, subtracts 10, 13, 18 or 22 by upgrade level, then re-arms
    /// the flag so Update can schedule the next tick while Electrify is still set.
    /// </summary>
    IEnumerator ElectrifyDelay()
    {
        yield return new WaitForSeconds(0.5f);
        if(Manager.ElectricDamage == 0)
        {
            slider.value = slider.value - 10f;
            HP = HP - 10;

        }
        else if (Manager.ElectricDamage == 1)
        {
            slider.value = slider.value - 13f;
            HP = HP - 13;
        }
        else if (Manager.ElectricDamage == 2)
        {
            slider.value = slider.value - 18f;
            HP = HP - 18;
        }
        else if (Manager.ElectricDamage >= 3)
        {
            slider.value = slider.value - 22f;
            HP = HP - 22;
        }
        ElectricityDoDamage = true;
    }
    /// <summary>
    /// Ends the shock effect 10 s after it began and allows a new stop timer for the next shock.
    /// </summary>
    IEnumerator ElectrifyStop()
    {
        yield return new WaitForSeconds(10f);
        Electrify = false;
        ElectrifyStopStarted = false;
    }
    /// <summary>
    /// The cooldown is a random float between 0.1 and 0.3 s and is kept in Cooldown1.
    /// </summary>
    IEnumerator FireDelay()
    {
        Cooldown1 = Random.Range(0.1f, 0.3f);
        yield return new WaitForSeconds(Cooldown1);
        fire = true;
    }
    /// <summary>
    /// A 1 s windup is followed by the ground-break effect. The stomp visual and its growing damage
    /// collider are spawned as children of the boss, and firing resumes; the stomp itself re-arms
    /// 1.1 s later.
    /// </summary>
    IEnumerator ParticleDelay()
    {
        yield return new WaitForSeconds(1f);

        GroundBreak.Play();
        Instantiate(StompSphere, this.gameObject.transform);
        Instantiate(StompSphereCollider, this.gameObject.transform);
        Anim.SetBool("Stomp", false);
        Anim.SetBool("Start", true);
        fire = true;

        yield return new WaitForSeconds(1.1f);
      
        Stomp = true;
    }
    IEnumerator MissleReset()
    {
        // The integer Random.Range(3, 6) yields 3, 4 or 5 seconds.
        int CoolDown = Random.Range(3, 6);
        yield return new WaitForSeconds(2.5f);

        // Markers are hidden using the indices from this volley before those indices are reset.
        TargetObjects[MinI1].enabled = false;
        TargetObjects[MinI2].enabled = false;
        TargetObjects[MinI3].enabled = false;
        MinI1 = 0;
        MinI2 = 0;
        MinI3 = 0;
        // Restoring the sentinels is required because FindClosestTargets only replaces a minimum
        // when it finds a smaller distance.
        Min1 = 100000;
        Min2 = 100000;
        Min3 = 100000;
        yield return new WaitForSeconds(CoolDown);
        Done = true; 
    }
    /// <summary>
    /// Finds the three spawn points nearest the player in three passes, each skipping the indices
    /// already picked. For example, if points 4, 7 and 2 are 3, 5 and 8 units away and all others
    /// are farther, the result is MinI1=4, MinI2=7, MinI3=2. The strict comparison keeps the lower
    /// index on ties.
    /// </summary>
    void FindClosestTargets()
    {
        for (i = 0; i < 13; i++)
        {
            if (i != 15)
            {
                var dist = Vector3.Distance(Player.transform.position, TransformArray[i].position);
                if (Min1 > dist)
                {
                    Min1 = dist;
                    MinI1 = i;
                }
            }
        }
        // The second pass skips MinI1 as chosen by the first pass, and the third pass skips both
        // earlier picks, so the three indices are distinct.
        for (i = 0; i < 13; i++)
        {
            if (i != MinI1)
            {
                var dist = Vector3.Distance(Player.transform.position, TransformArray[i].position);
                if (Min2 > dist)
                {
                    Min2 = dist;
                    MinI2 = i;
                }
            }
        }
        for (i = 0; i < 13; i++)
        {
            if (i != MinI1  && i !=MinI2)
            {
                var dist = Vector3.Distance(Player.transform.position, TransformArray[i].position);
                if (Min3 > dist)
                {
                    Min3 = dist;
                    MinI3 = i;
                }
            }
        }
    }
    /// <summary>
    /// Public entry point that activates the boss.
    /// </summary>
    public void ForStageManager()
    {
        StartBoss = true;
    }
    /// <summary>
    /// One burn tick: it waits 0.5 s, subtracts 5, 7, 8 or 10 by flame upgrade level, then re-arms
    /// the flag for the next tick.
    /// </summary>
    IEnumerator BurnDelay()
    {
        yield return new WaitForSeconds(0.5f);
        if (Manager.FlameDamageIncrease == 0)
        {
            slider.value = slider.value - 5f;
            HP = HP - 5;

        }
        else if (Manager.FlameDamageIncrease == 1)
        {
            slider.value = slider.value - 7f;
            HP = HP - 7;
        }
        else if (Manager.FlameDamageIncrease == 2)
        {
            slider.value = slider.value - 8f;
            HP = HP - 8;
        }
        else if (Manager.FlameDamageIncrease >= 3)
        {
            slider.value = slider.value - 10f;
            HP = HP - 10;
        }
        BurnDoDamage = true;
    }
    /// <summary>
    /// Ends the burn 8 s after it began and allows a new stop timer for the next burn.
    /// </summary>
    IEnumerator BurnStop()
    {
        yield return new WaitForSeconds(8f);
        Burn = false;
        BurnStopStarted = false;
    }
    /// <summary>
    /// The 1.5 s delay lets the Destroy animation play before the boss is removed.
    /// </summary>
    IEnumerator DestroyObj()
    {
        yield return new WaitForSeconds(1.5f);
        Destroy(this.gameObject);
    }
}
