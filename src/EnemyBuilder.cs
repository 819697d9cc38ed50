/*
 * Drives a builder enemy that, once started, walks a NavMeshAgent between seven randomly drawn
 * waypoints and places a sentry at TargetSentry each time it arrives, keeping at most two sentries
 * alive through the SentryGuns slots. Weapon hits come in through OnCollisionEnter and
 * OnTriggerEnter. Each hit subtracts a BulletSpawner damage value, chosen by the matching
 * PowerUpManager upgrade level, from both HP and the health slider. Flame and electric hits also
 * set Burn or Electrify, which Update turns into timed damage ticks through paired delay and stop
 * coroutines. At zero HP the builder stops and plays blood effects, and 1.5 s later it removes its
 * sentries, may drop a pickup and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

public class EnemyBuilder : MonoBehaviour
{
    private GameObject Player;
    private NavMeshAgent NavMeshC;
    /// <summary>
    /// Start overwrites this with the Animator on the same object, so a value assigned in the
    /// inspector is replaced.
    /// </summary>
    public Animator Anim;

    /// <summary>
    /// Every damage path lowers this and slider.value by the same amount, and HP is never copied
    /// back to the slider, so the bar only tracks HP if it also starts at 200.
    /// </summary>
    private int HP = 200;
    /// <summary>
    /// Gates movement, building, damage over time, the death check and all hit handling; StartDelay
    /// sets it 0.1 s after ForStageManager is called.
    /// </summary>
    public bool StartBuilder;
    /// <summary>
    /// True while no burn tick is waiting; Update clears it when it starts BurnDelay, and BurnDelay
    /// sets it again after dealing its tick, giving at most one pending tick at a time.
    /// </summary>
    private bool BurnDoDamage = true;
    private bool ElectricityDoDamage = true;
    private bool AudioCheck = true;
    private bool Cooldown = true;

    /// <summary>
    /// Destination and CurrentTransform are only used by ChooseTarget; the walking logic in Update
    /// reads TargetPos instead.
    /// </summary>
    private Transform Destination;
    private Transform CurrentTransform;
    /// <summary>
    /// Both pickers map the draws 0 to 6 onto target1 to target7, so all seven must be assigned or
    /// a draw can hand the agent an empty waypoint.
    /// </summary>
    public Transform target1;
    public Transform target2;
    public Transform target3;
    public Transform target4;
    public Transform target5;
    public Transform target6;
    public Transform target7;

    public Slider slider;

    /// <summary>
    /// Holds the upgrade levels that select which damage value each weapon deals; it is found by
    /// tag in Start.
    /// </summary>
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

    /// <summary>
    /// New sentries are created as children of this transform and then detached, so they appear at
    /// its world position but stay put when the builder moves on.
    /// </summary>
    public Transform TargetSentry;
    private BulletSpawner GunsManager;

    private float LengthFromTarget;
    private Transform TargetPos;

    /// <summary>
    /// TargetPos is null until the first pick, so this makes one TargetPicker call on the first
    /// started frame before the destination is read.
    /// </summary>
    private bool FirstTarget;

    /// <summary>
    /// Two slots, so at most two sentries built by this builder exist at once; Start sizes the
    /// array.
    /// </summary>
    private GameObject[] SentryGuns;
    public GameObject Sentry;
    public AudioSource BuildSound;

    // Start is called before the first frame update
    void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        NavMeshC = gameObject.GetComponent<NavMeshAgent>();
        Anim = gameObject.GetComponent<Animator>();

        SentryGuns = new GameObject[2];

        // PowerUpManager and BulletSpawner are resolved once by tag here and every damage path
        // reads them, so objects with these tags must exist when the builder starts.
        GameObject Power = GameObject.FindGameObjectWithTag("PowerUpsManager");
        Manager = Power.GetComponent<PowerUpManager>();

        // PlayerPrefs.GetInt returns 0 when no difficulty has been saved.
        Difficulty = PlayerPrefs.GetInt("Difficulty");

        GunsManager = GameObject.FindGameObjectWithTag("GunsManager").GetComponent<BulletSpawner>();
    }

    // Update is called once per frame
    void Update()
    {
        if (StartBuilder)
        {

            Anim.SetBool("Start", true);

            if (!FirstTarget)
            {
                TargetPicker();
                FirstTarget = true;
            }

            // The destination is reassigned every frame, so a new TargetPos takes effect on the
            // next frame without any other call.
            NavMeshC.destination = TargetPos.position;
            LengthFromTarget = Vector3.Distance(gameObject.transform.position, TargetPos.position);

            // Arrival means being within 0.2 units of the waypoint. Picking the next waypoint and
            // building both happen on the same frame.
            if (LengthFromTarget <= 0.2f)
            {
                // If this draw repeats the waypoint the builder is standing on, it is still within
                // 0.2 units next frame, so it draws again and may build again right away.
                TargetPicker();

                // A sentry destroyed elsewhere compares equal to null under Unity's overloaded
                // equality, so its slot is refilled at the next arrival; slot 0 is always filled
                // first.
                if (SentryGuns[0] == null)
                {
                    var temp = Instantiate(Sentry, TargetSentry);
                    // Detaching keeps the world position taken from TargetSentry; the sentry also
                    // detaches itself in its own Start.
                    temp.transform.parent = null;
                    SentryGuns[0] = temp;
                    BuildSound.Play();
                }
                else if (SentryGuns[1] == null)
                {
                    var temp = Instantiate(Sentry, TargetSentry);
                    temp.transform.parent = null;
                    SentryGuns[1] = temp;
                    BuildSound.Play();
                }
            }

            if (HP <= 0)
            {
                // A stopping distance of 1000 makes the agent treat itself as arrived, so the
                // dying builder stops walking while the death delay runs.
                NavMeshC.stoppingDistance = 1000f;
                // AudioCheck is cleared on the first dead frame, so blood sound and particles
                // start once even though this branch runs every frame until destruction.
                if (AudioCheck)
                {
                    AudioCheck = false;
                    BloodSplatterAudio.Play();
                    BloodSplatter.Play();
                }
                StartCoroutine(DestroyObject());
            }

            // Same burn timing as the sentry: 8 s duration, one tick every 0.5 s, with one BurnStop
            // per burn.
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
            // Shock lasts 10 s through ElectrifyStop and ticks every 0.5 s, so about 20 ticks
            // land; at level 0 that is roughly 20 × 10 = 200, the builder's full HP.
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
    }

    /// <summary>
    /// The 1.5 s wait lets the blood effects play before the object and its sentries vanish.
    /// </summary>
    IEnumerator DestroyObject()
    {
        yield return new WaitForSeconds(1.5f);

        // Both sentries are removed directly, so they do not run their own death sequence and drop
        // no pickups.
        Destroy(SentryGuns[0]);
        Destroy(SentryGuns[1]);
        SpawnPickUps();
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Range(0, 101) on ints yields 0 to 100. For example, 41 to 100 (60 of 101 values, about 59%)
    /// drop Cash, 21 to 40 (about 20%) drop Ammo, and 0 to 20 (about 21%) drop nothing.
    /// </summary>
    private void SpawnPickUps()
    {
        var random = UnityEngine.Random.Range(0, 101);

        if (random > 40)
        {
            var temp = Instantiate(Cash, gameObject.transform);
            temp.transform.parent = null;
        }
        else if (random > 20)
        {
            var temp = Instantiate(Ammo, gameObject.transform);
            // The ammo pickup is lifted to a world height of 1.5 while keeping the builder's x and
            // z.
            temp.transform.position = new Vector3(temp.transform.position.x, 1.5f, temp.transform.position.z);
            temp.transform.parent = null;
            // After detaching, the scale carries over from the builder's hierarchy, so it is reset
            // to 1 here.
            temp.transform.localScale = new Vector3(1 ,1 ,1);

        }
        
    }

    /// <summary>
    /// The level is read when the tick lands, not when it was scheduled. Levels 0, 1 and 2 deal 10,
    /// 13 and 18, and any level of 3 or more deals 22.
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
        // Re-arming here lets Update schedule the next tick on the following frame, so ticks come
        // about 0.5 s apart.
        ElectricityDoDamage = true;
    }
    /// <summary>
    /// Clearing ElectrifyStopStarted lets a later electric hit open a fresh 10 s window; a tick
    /// already waiting still lands after Electrify turns false.
    /// </summary>
    IEnumerator ElectrifyStop()
    {
        yield return new WaitForSeconds(10);
        Electrify = false;
        ElectrifyStopStarted = false;

    }
    /// <summary>
    /// Levels 0, 1 and 2 deal 5, 7 and 8 per tick, and 3 or more deals 10. Over an 8 s burn about
    /// 16 ticks land, so level 0 totals near 80 and level 3 near 160.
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
    /// Clearing BurnStopStarted lets the next flame hit start a new 8 s burn.
    /// </summary>
    IEnumerator BurnStop()
    {
        yield return new WaitForSeconds(8);
        Burn = false;
        BurnStopStarted = false;

    }

    /// <summary>
    /// Entry point for starting the builder; the start flag is set 0.1 s after this call rather
    /// than at once.
    /// </summary>
    public void ForStageManager()
    {
        StartCoroutine(StartDelay());
    }

    IEnumerator StartDelay()
    {
        yield return new WaitForSeconds(0.1f);
        StartBuilder = true;
    }

    /// <summary>
    /// Redraws until the pick differs from the previous Destination, so two consecutive picks never
    /// name the same field. On the first call Destination is null, so any assigned target ends the
    /// loop.
    /// </summary>
    private void ChooseTarget()
    {
        int random;
        CurrentTransform = Destination;
        while(Destination == CurrentTransform)
        {
            // Integer Range excludes the maximum, so the draw is 0 to 6, one per waypoint.
            random = UnityEngine.Random.Range(0,7);
            switch(random)
            {
                case 0:
                    Destination = target1;
                    break;

                case 1:
                    Destination = target2;
                    break;

                case 2:
                    Destination = target3;
                    break;

                case 3:
                    Destination = target4;
                    break;

                case 4:
                    Destination = target5;
                    break;

                case 5:
                    Destination = target6;
                    break;

                case 6:
                    Destination = target7;
                    break;
            }
        }
    }


    /// <summary>
    /// Handles solid-collider hits from rockets, chain-gun bullets and minigun bullets. Each tag
    /// reads its own upgrade level. Levels 0, 1 and 2, and any level of 3 or more, select the
    /// BulletSpawner fields ending in 1, 2, 3 and 4; for example, rocket level 2 deals Damage13.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
        // Hits that land before the start flag is set deal no damage and play no sound.
        if (StartBuilder)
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
                // Hurt plays once per registered hit, whatever the damage level.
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
    }

    /// <summary>
    /// Handles trigger hits. Flame and electric hits deal their direct damage and also start a
    /// status effect; double-barrel and rocket hits only deal damage.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (StartBuilder)
        {


            // A flame hit while already burning adds only its direct damage. Burn stays true and
            // BurnStop is not restarted, so further hits neither extend nor stack the 8 s burn.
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

            // Like flames, repeated electric hits add direct damage but keep the 10 s shock window
            // that the first hit opened.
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

            // Rockets are also handled here with the same values as in OnCollisionEnter, so they
            // deal damage whether their collider is a trigger or solid.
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

    /// <summary>
    /// Draws uniformly from the seven waypoints with no check against the current one, so about one
    /// draw in seven returns the waypoint the builder already stands on.
    /// </summary>
    private void TargetPicker()
    {
        int TargRand = UnityEngine.Random.Range(0, 7);
        switch (TargRand)
        {
            case 0:
                TargetPos = target1;
                break;

            case 1:
                TargetPos = target2;
                break;

            case 2:
                TargetPos = target3;
                break;

            case 3:
                TargetPos = target4;
                break;

            case 4:
                TargetPos = target5;
                break;

            case 5:
                TargetPos = target6;
                break;

            case 6:
                TargetPos = target7;
                break;
        }
    }

}
