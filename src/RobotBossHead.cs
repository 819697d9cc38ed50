/*
 * Runs a boss head that turns to face the player once ForStageManager is called, and drives
 * several attack cycles from Update: a charged six-beam laser that spawns damage objects while it
 * fires, two pairs of sentries that respawn on random timers, and bursts of paired bullets that
 * alternate between firing windows and pauses. Each cycle is gated by a boolean that Update clears
 * before it starts a coroutine, and the coroutine sets it again after its wait. Player weapon hits
 * lower both a private HP and a health-bar slider by amounts taken from BulletSpawner, chosen by
 * upgrade levels read from PowerUpManager. Hits count only while every sentry slot is empty, and
 * flame or electric hits also start timed damage over time. When HP falls to 1 or below, the
 * attacks stop and DestroyEffects plays explosions and destroys the object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RobotBossHead : MonoBehaviour
{
    private float Speed = 2.0f;

    /// <summary>
    /// Found by tag in Start. It is used as the LookAt target and for the distance that scales
    /// bullet force.
    /// </summary>
    private GameObject Player;
    /// <summary>
    /// LookAt turns this transform rather than the head itself, so everything parented under it
    /// follows the player: the ring, the spawn points and the bullet targets.
    /// </summary>
    public GameObject parent;

    /// <summary>
    /// Set only by ForStageManager. Until then the whole attack block in Update is skipped, but the
    /// timers started in Start keep running.
    /// </summary>
    private bool StartBoss = false;
    private bool Destroyed = false;

    public Transform Laser1;
    public Transform Laser2;
    public Transform Laser3;
    public Transform Laser4;
    public Transform Laser5;
    public Transform Laser6;
    public AudioSource LaserAudio;
    public ParticleSystem LaserCharge1;
    public ParticleSystem LaserBeam1;
    public ParticleSystem LaserCharge2;
    public ParticleSystem LaserBeam2;
    public ParticleSystem LaserCharge3;
    public ParticleSystem LaserBeam3;
    public ParticleSystem LaserCharge4;
    public ParticleSystem LaserBeam4;
    public ParticleSystem LaserCharge5;
    public ParticleSystem LaserBeam5;
    public ParticleSystem LaserCharge6;
    public ParticleSystem LaserBeam6;

    /// <summary>
    /// True during the four seconds the beams fire. While it is set, Update spins Ring and repeats
    /// TriggerDelay.
    /// </summary>
    private bool StartTriggers = false;
    /// <summary>
    /// Held true while a TriggerDelay round is waiting, so damage objects are spawned at most once
    /// every 0.2 seconds.
    /// </summary>
    private bool TriggerPlaying = false;

    /// <summary>
    /// Laser trigger. Cooldown sets it 3 seconds after Start or after a laser volley ends, and
    /// Update clears it when it calls Laser.
    /// </summary>
    private bool Fire = false;
    public GameObject Ring;
    public GameObject DamageToPlayer;
    /// <summary>
    /// The six parents under which each round of DamageToPlayer objects is spawned, one object per
    /// transform.
    /// </summary>
    public Transform TargetGameObjectRotation1;
    public Transform TargetGameObjectRotation2;
    public Transform TargetGameObjectRotation3;
    public Transform TargetGameObjectRotation4;
    public Transform TargetGameObjectRotation5;
    public Transform TargetGameObjectRotation6;

    public GameObject Sentry;
    /// <summary>
    /// Set when the random 15–29 second timer for a sentry pair runs out. The pair then spawns on
    /// the first frame in which both of its slots are empty.
    /// </summary>
    private bool SentryCooldown1 = false;
    private bool SentryCooldown2 = false;
    /// <summary>
    /// Slots 1 and 2 hold the first pair and slots 3 and 4 the second. Unity's overloaded null
    /// check makes a destroyed sentry compare equal to null, which frees its pair to respawn and
    /// lets damage through to the boss.
    /// </summary>
    private GameObject[] Sentries;
    public Transform Spawn1;
    public Transform Spawn2;
    public Transform Spawn3;
    public Transform Spawn4;

    /// <summary>
    /// Bullet-burst gate, separate from Fire, which gates the laser.
    /// </summary>
    private bool fire = true;

    public GameObject Bullet;
    public Transform BulletSpawn1;
    public Transform BulletSpawn2;

    public AudioSource FireS;

    /// <summary>
    /// Alternates between a random 4–7 second firing window (true) and a random 6–13 second pause
    /// (false). Check and Check1 make sure only one timer for each phase is pending at a time.
    /// </summary>
    private bool OpenFire = true;

    private GameObject BulletSpawned;
    private Rigidbody BulletRB;
    public GameObject Target1;
    public GameObject Target2;

    private bool Check = true;
    private bool Check1 = true;

    /// <summary>
    /// Overwritten by every FireDelay with the random gap before the next burst, so any value set
    /// in the Inspector does not last.
    /// </summary>
    public float Cooldown1;

    public ParticleSystem BurnEffect;

    /// <summary>
    /// Tick gate for burning. BurnDelay clears the wait and sets it true again after each
    /// 0.5-second tick.
    /// </summary>
    private bool BurnDoDamage = true;

    private bool Burn = false;
    /// <summary>
    /// Keeps a single BurnStop pending, so further flame hits do not extend the 8-second burn.
    /// </summary>
    private bool BurnStopStarted;

    public ParticleSystem ElectricEffect;

    private bool ElectricityDoDamage = true;

    private bool Electrify = false;
    /// <summary>
    /// Keeps a single ElectrifyStop pending, so further electric hits do not extend the 10-second
    /// window.
    /// </summary>
    private bool ElectrifyStopStarted;

    /// <summary>
    /// Supplies the per-weapon, per-level hit damage values (Damage01 through Damage54) subtracted
    /// in the hit handlers.
    /// </summary>
    private BulletSpawner GunsManager;
    /// <summary>
    /// Replaced in Start by a tag lookup. Its upgrade levels pick which damage value a hit uses.
    /// </summary>
    public PowerUpManager Manager;

    public GameObject Ammo;
    public GameObject Med;
    public GameObject Cash;

    /// <summary>
    /// Replaced in Start by a tag lookup. Every hit and every tick subtracts from it the same
    /// amount it subtracts from HP.
    /// </summary>
    public Slider slider;

    private GameObject HealthBarFill;
    private GameObject HealthBarBackGround;
    private RawImage HealthImage;

    public AudioSource Hurt;

    /// <summary>
    /// Starting health. Update treats any value of 1.0 or less as a defeat.
    /// </summary>
    private float HP = 30000.0f;

    /// <summary>
    /// Set once HP falls to 1 or below. It stops new sentries, new bullet bursts and new
    /// damage-object rounds.
    /// </summary>
    private bool Defeated = false;

    public AudioSource Explosion;
    public ParticleSystem Explosion1;
    public ParticleSystem Explosion2;
    public ParticleSystem Explosion3;
    public ParticleSystem Explosion4;
    public ParticleSystem Explosion5;

    /// <summary>
    /// Makes sure the death coroutines are started only on the first frame of the defeat.
    /// </summary>
    private bool Effects = false;

    // Start is called before the first frame update
    void Start()
    {
        // Each tag lookup needs its object to exist in the scene; otherwise FindGameObjectWithTag
        // returns null and the GetComponent call after it throws. The laser cooldown and both
        // sentry timers start here, before the fight begins, so the first laser can be ready as
        // soon as StartBoss is set.
        Player = GameObject.FindGameObjectWithTag("Player");
        StartCoroutine(Cooldown());
        // Allocated here because Update and both hit handlers index slots 1–4 without checking for
        // null.
        Sentries = new GameObject[5];
        StartCoroutine(SentryDelay1());
        StartCoroutine(SentryDelay2());
        Manager = GameObject.FindGameObjectWithTag("PowerUpsManager").GetComponent<PowerUpManager>();
        GunsManager = GameObject.FindGameObjectWithTag("GunsManager").GetComponent<BulletSpawner>();
        slider = GameObject.FindGameObjectWithTag("RobotBossHealthBarSlider").GetComponent<Slider>();
        HealthBarFill = GameObject.FindGameObjectWithTag("RobotBossHealthFill");
        HealthBarBackGround = GameObject.FindGameObjectWithTag("RobotBossHealthBar");
    }

    // Update is called once per frame
    void Update()
    {
        if (StartBoss == true && Destroyed == false)
        {
            // Shows the boss health bar on every frame while the fight is active.
            HealthBarFill.GetComponent<Image>().enabled = true;
            HealthBarBackGround.GetComponent<Image>().enabled = true;

            parent.transform.LookAt(Player.transform);

            // Each round spawns six damage objects and then waits 0.2 seconds. Over the
            // four-second beam window that gives about 20 rounds, or roughly 120 objects per
            // volley.
            if (StartTriggers == true && TriggerPlaying == false && Destroyed == false)
            {
                TriggerPlaying = true;
                StartCoroutine(TriggerDelay());
            }

            if (StartTriggers == true)
            {
                // Turns a fixed 0.3 degrees per frame, so the spin speed depends on frame rate: at
                // 60 fps it is 18 degrees per second.
                Ring.transform.Rotate(0.0f, 0.0f, 0.3f);
            }

            if (Fire == true && Destroyed == false)
            {
                Fire = false;
                Laser();
            }

            // A pair respawns only after its timer has run out and both of its sentries are gone.
            // The next timer starts when the pair appears, not when it dies.
            if (SentryCooldown1 == true && Sentries[1] == null && Sentries[2] == null && Defeated == false)
            {
                SentryCooldown1 = false;
                // Instantiating under the spawn transform parents the sentry to it, so the sentry
                // moves with the rotating rig.
                Sentries[1] = Instantiate(Sentry, Spawn1);
                Sentries[2] = Instantiate(Sentry, Spawn2);
                StartCoroutine(SentryDelay1());
            }

            if (SentryCooldown2 == true && Sentries[3] == null && Sentries[4] == null && Defeated == false)
            {
                SentryCooldown2 = false;
                Sentries[3] = Instantiate(Sentry, Spawn3);
                Sentries[4] = Instantiate(Sentry, Spawn4);
                StartCoroutine(SentryDelay2());
            }

            // fire is cleared here and set again by FireDelay at the end of a burst, so
            // bursts never overlap.
            if (fire == true && StartBoss == true && OpenFire == true && Defeated == false)
            {
                fire = false;
                StartCoroutine(FireBullets());
            }

            // First half of a two-phase loop. While OpenFire is true, BulletsCooldown runs once
            // and then sets OpenFire to false, which starts BulletCooldown1 below; that coroutine
            // later sets OpenFire back to true. For example, bursts might fire for 5 seconds and
            // then pause for 9.
            if (OpenFire == true && Check == true)
            {
                Check = false;
                StartCoroutine(BulletsCooldown());
            }

            if (OpenFire == false && Check1 == true)
            {
                Check1 = false;
                StartCoroutine(BulletCooldown1());
            }

            // Tick coroutines can also push HP past this point, because they change HP outside the
            // hit handlers.
            if (HP <= 1.0f)
            {
                HealthBarFill.GetComponent<Image>().enabled = false;
                HealthBarBackGround.GetComponent<Image>().enabled = false;

                Defeated = true;

                // Runs on every frame after the defeat, stopping any laser that was charging or
                // firing at that moment.
                LaserCharge1.Stop();
                LaserCharge2.Stop();
                LaserCharge3.Stop();
                LaserCharge4.Stop();
                LaserCharge5.Stop();
                LaserCharge6.Stop();
                LaserAudio.Stop();
                LaserBeam1.Stop();
                LaserBeam2.Stop();
                LaserBeam3.Stop();
                LaserBeam4.Stop();
                LaserBeam5.Stop();
                LaserBeam6.Stop();

                // DestroyEffects is started from here only, so the explosions and self-destruction
                // begin in the first frame of the defeat.
                if (Effects == false)
                {
                    Effects = true;
                    StartCoroutine(DestroyEffects());
                    StartCoroutine(ExplosionsCooldown());
                    StartCoroutine(DestroyEffects());
                    StartCoroutine(ExplosionsCooldown());
                    StartCoroutine(DestroyEffects());
                    StartCoroutine(ExplosionsCooldown());
                    StartCoroutine(DestroyEffects());
                    StartCoroutine(ExplosionsCooldown());
                }
            }

            // Burning ends eight seconds after it began and ticks at most once every 0.5 seconds.
            if (Burn == true)
            {
                BurnEffect.Play();
                if (BurnStopStarted == false)
                {
                    BurnStopStarted = true;
                    StartCoroutine(BurnStop());
                }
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

            // Same pattern as burning, but with a 10-second window driven by ElectrifyStop and
            // ElectrifyDelay.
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

        if (Destroyed == true)
        {
            HealthBarFill.GetComponent<Image>().enabled = false;
            HealthBarBackGround.GetComponent<Image>().enabled = false;
        }
    }

    /// <summary>
    /// Called only when Update takes the Fire flag. It starts the charge particles and hands the
    /// rest of the volley to LaserDelay.
    /// </summary>
    private void Laser()
    {
        LaserCharge1.Play();
        LaserCharge2.Play();
        LaserCharge3.Play();
        LaserCharge4.Play();
        LaserCharge5.Play();
        LaserCharge6.Play();

        StartCoroutine(LaserDelay());
    }

    /// <summary>
    /// Volley timeline: charging starts at 0 seconds, beams, audio and damage spawning start at 2
    /// seconds, and audio and charge stop at 6 seconds. The Cooldown started at the end makes the
    /// next volley begin about 3 seconds later, so one full cycle takes about 9 seconds.
    /// </summary>
    IEnumerator LaserDelay()
    {
        yield return new WaitForSeconds(1.0f);
        yield return new WaitForSeconds(1.0f);

        LaserBeam1.Play();
        LaserBeam2.Play();
        LaserBeam3.Play();
        LaserBeam4.Play();
        LaserBeam5.Play();
        LaserBeam6.Play();

        LaserAudio.Play();

        Speed = 0.2f;

        // Setting this flag makes Update start the TriggerDelay rounds and spin the ring until the
        // flag is cleared below.
        StartTriggers = true;

        yield return new WaitForSeconds(4.0f);

        LaserAudio.Stop();

        LaserCharge1.Stop();
        LaserCharge2.Stop();
        LaserCharge3.Stop();
        LaserCharge4.Stop();
        LaserCharge5.Stop();
        LaserCharge6.Stop();


        Speed = 1.0f;

        // Chains the next volley. Without this call, Fire would never be set again after the first
        // laser.
        StartCoroutine(Cooldown());

        StartTriggers = false;
    }

    /// <summary>
    /// Spawns one DamageToPlayer under each of the six rotation targets, unless the boss is
    /// defeated. It clears TriggerPlaying after 0.2 seconds so Update can start the next round.
    /// </summary>
    IEnumerator TriggerDelay()
    {
        if (Defeated == false)
        {
            Instantiate(DamageToPlayer, TargetGameObjectRotation1);
            Instantiate(DamageToPlayer, TargetGameObjectRotation2);
            Instantiate(DamageToPlayer, TargetGameObjectRotation3);
            Instantiate(DamageToPlayer, TargetGameObjectRotation4);
            Instantiate(DamageToPlayer, TargetGameObjectRotation5);
            Instantiate(DamageToPlayer, TargetGameObjectRotation6);
        }

        yield return new WaitForSeconds(0.2f);

        TriggerPlaying = false;
    }

    IEnumerator Cooldown()
    {
        yield return new WaitForSeconds(3.0f);

        Fire = true;
    }

    IEnumerator SentryDelay1()
    {
        // The integer overload of Random.Range excludes its maximum, so the wait is a whole number
        // of seconds from 15 to 29.
        int Cooldown = UnityEngine.Random.Range(15, 30);
        yield return new WaitForSeconds(Cooldown);
        SentryCooldown1 = true;
    }

    IEnumerator SentryDelay2()
    {
        int Cooldown = UnityEngine.Random.Range(15, 30);
        yield return new WaitForSeconds(Cooldown);
        SentryCooldown2 = true;
    }

    IEnumerator FireDelay()
    {
        // The float overload of Random.Range includes both ends, so the gap between bursts is 0.1
        // to 0.3 seconds.
        Cooldown1 = UnityEngine.Random.Range(0.1f, 0.3f);
        yield return new WaitForSeconds(Cooldown1);
        fire = true;
    }

    /// <summary>
    /// Fires from the first muzzle along Target1's forward axis, then 0.25 seconds later from the
    /// second along Target2's. The player distance is measured once and reused for both shots. A
    /// burst takes 0.25 seconds plus the FireDelay gap, about 0.35–0.55 seconds in all.
    /// </summary>
    IEnumerator FireBullets()
    {
        BulletSpawned = Instantiate(Bullet, BulletSpawn1);
        // Unparenting keeps the spawn position but stops the bullet from following the head's
        // rotation after launch.
        BulletSpawned.transform.parent = null;
        BulletRB = BulletSpawned.GetComponent<Rigidbody>();
        float PlayerDistance = Vector3.Distance(Player.transform.position, this.gameObject.transform.position);
        // Force grows with distance so far shots still travel fast. It is one push, so it takes
        // the 60 fps frame time, whatever the frame rate; at 10 units the factor is about
        // 0.0167 × 10 × 7000 ≈ 1167.
        BulletRB.AddForce(Target1.transform.forward * (1.0f / 60.0f) * PlayerDistance * 7000.0f);
        FireS.Play();

        yield return new WaitForSeconds(0.25f);

        BulletSpawned = Instantiate(Bullet, BulletSpawn2);
        BulletSpawned.transform.parent = null;
        BulletRB = BulletSpawned.GetComponent<Rigidbody>();
        BulletRB.AddForce(Target2.transform.forward * (1.0f / 60.0f) * PlayerDistance * 7000.0f);
        FireS.Play();

        StartCoroutine(FireDelay());
    }

    IEnumerator BulletsCooldown()
    {
        // Integer range, so the firing window lasts 4 to 7 whole seconds before Check is re-armed.
        int FiringTime = UnityEngine.Random.Range(4, 8);

        yield return new WaitForSeconds(FiringTime);
        OpenFire = false;
        Check = true;
    }

    IEnumerator BulletCooldown1()
    {
        // Integer range, so the pause lasts 6 to 13 whole seconds before firing resumes.
        int PauseTime = UnityEngine.Random.Range(6, 14);

        yield return new WaitForSeconds(PauseTime);
        OpenFire = true;
        Check1 = true;
    }

    /// <summary>
    /// Hits count only after the fight has started and while all four sentry slots are empty, so
    /// live sentries block this damage. An upgrade level of 0, 1 or 2 picks the matching damage
    /// value, and 3 or higher picks the top one.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
        if (StartBoss == true && Sentries[1] == null && Sentries[2] == null && Sentries[3] == null && Sentries[4] == null)
        {
            if (collision.collider.tag == "Rocket")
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
            }
        }
    }

    /// <summary>
    /// Handles projectiles that use trigger colliders, with the same start and sentry gate as
    /// OnCollisionEnter. Bullet, MiniGunBullet and Rocket appear in both handlers, so those hits
    /// count whether they arrive as collisions or as triggers.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (StartBoss == true && Sentries[1] == null && Sentries[2] == null && Sentries[3] == null && Sentries[4] == null)
        {
            if (other.tag == "FlameThrowerBullet")
            {
                if (Manager.FlameDamageIncrease == 0)
                {
                    slider.value = slider.value - GunsManager.Damage21;

                    HP = HP - GunsManager.Damage21;

                    // Only switches burning on. A later flame hit leaves the running 8-second
                    // BurnStop timer as it is.
                    if (Burn == false)
                    {
                        Burn = true;
                    }
                }
                else if (Manager.FlameDamageIncrease == 1)
                {
                    slider.value = slider.value - GunsManager.Damage22;

                    HP = HP - GunsManager.Damage22;

                    if (Burn == false)
                    {
                        Burn = true;
                    }
                }
                else if (Manager.FlameDamageIncrease == 2)
                {
                    slider.value = slider.value - GunsManager.Damage23;

                    HP = HP - GunsManager.Damage23;

                    if (Burn == false)
                    {
                        Burn = true;
                    }
                }
                else if (Manager.FlameDamageIncrease >= 3)
                {
                    slider.value = slider.value - GunsManager.Damage24;

                    HP = HP - GunsManager.Damage24;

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
                    slider.value = slider.value - GunsManager.Damage31;

                    HP = HP - GunsManager.Damage31;

                    if (Electrify == false)
                    {
                        Electrify = true;
                    }
                }
                else if (Manager.ElectricDamage == 1)
                {
                    slider.value = slider.value - GunsManager.Damage32;

                    HP = HP - GunsManager.Damage32;

                    if (Electrify == false)
                    {
                        Electrify = true;
                    }
                }
                else if (Manager.ElectricDamage == 2)
                {
                    slider.value = slider.value - GunsManager.Damage33;

                    HP = HP - GunsManager.Damage33;

                    if (Electrify == false)
                    {
                        Electrify = true;
                    }
                }
                else if (Manager.ElectricDamage >= 3)
                {
                    slider.value = slider.value - GunsManager.Damage34;

                    HP = HP - GunsManager.Damage34;

                    if (Electrify == false)
                    {
                        Electrify = true;
                    }
                }

                Hurt.Play();
            }

            if (other.tag == "DoubleBarrelBullet")
            {
                // Levels 0 to 3 map to Damage41 through Damage44.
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
            }

            if (other.tag == "Bullet")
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
            }

            if (other.tag == "MiniGunBullet")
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
            }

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
            }
        }
    }

    /// <summary>
    /// Waits 0.5 seconds and then applies a fixed tick of 10, 13, 18 or 22 for electric level 0, 1,
    /// 2 or 3 and above. The tick does not check the sentry gate, and one already pending still
    /// lands after Electrify is turned off.
    /// </summary>
    IEnumerator ElectrifyDelay()
    {
        yield return new WaitForSeconds(0.5f);

        if (Manager.ElectricDamage == 0)
        {
            slider.value = slider.value - 10.0f;

            HP = HP - 10.0f;
        }
        else if (Manager.ElectricDamage == 1)
        {
            slider.value = slider.value - 13.0f;

            HP = HP - 13.0f;
        }
        else if (Manager.ElectricDamage == 2)
        {
            slider.value = slider.value - 18.0f;

            HP = HP - 18.0f;
        }
        else if (Manager.ElectricDamage >= 3)
        {
            slider.value = slider.value - 22.0f;

            HP = HP - 22.0f;
        }

        // Re-arms the next electric tick.
        ElectricityDoDamage = true;
    }

    /// <summary>
    /// Ends the electric state 10 seconds after the hit that started it. Clearing
    /// ElectrifyStopStarted lets the next hit open a new window.
    /// </summary>
    IEnumerator ElectrifyStop()
    {
        yield return new WaitForSeconds(10.0f);
        Electrify = false;
        ElectrifyStopStarted = false;
    }

    /// <summary>
    /// Waits 0.5 seconds and then applies a fixed tick of 5, 7, 8 or 10 for flame level 0, 1, 2 or
    /// 3 and above. Over the 8-second burn that is about 16 ticks, so roughly 80 damage at level 0.
    /// </summary>
    IEnumerator BurnDelay()
    {
        yield return new WaitForSeconds(0.5f);

        if (Manager.FlameDamageIncrease == 0)
        {
            slider.value = slider.value - 5.0f;

            HP = HP - 5.0f;
        }
        else if (Manager.FlameDamageIncrease == 1)
        {
            slider.value = slider.value - 7.0f;

            HP = HP - 7.0f;
        }
        else if (Manager.FlameDamageIncrease == 2)
        {
            slider.value = slider.value - 8.0f;

            HP = HP - 8.0f;
        }
        else if (Manager.FlameDamageIncrease >= 3)
        {
            slider.value = slider.value - 10.0f;

            HP = HP - 10.0f;
        }

        BurnDoDamage = true;
    }

    /// <summary>
    /// Ends burning 8 seconds after the hit that started it, and re-arms BurnStop for the next
    /// flame hit.
    /// </summary>
    IEnumerator BurnStop()
    {
        yield return new WaitForSeconds(8.0f);
        Burn = false;
        BurnStopStarted = false;
    }

    /// <summary>
    /// The only code here that sets StartBoss. It is public so that other code can start the fight.
    /// </summary>
    public void ForStageManager()
    {
        StartBoss = true;
    }

    /// <summary>
    /// Removes any remaining sentries, then plays explosion effects at 0, 0.1, 0.17, 0.32 and 0.42
    /// seconds, and destroys the boss object about 4.42 seconds after the defeat.
    /// </summary>
    IEnumerator DestroyEffects()
    {
        Destroy(Sentries[1]);
        Destroy(Sentries[2]);
        Destroy(Sentries[3]);
        Destroy(Sentries[4]);

        Explosion1.Play();
        Explosion.Play();

        yield return new WaitForSeconds(0.1f);
        Explosion4.Play();

        yield return new WaitForSeconds(0.07f);
        Explosion2.Play();
        Explosion.Play();

        yield return new WaitForSeconds(0.15f);
        Explosion5.Play();

        yield return new WaitForSeconds(0.1f);

        Explosion3.Play();
        Explosion.Play();

        yield return new WaitForSeconds(4.0f);
        Destroy(this.gameObject);
    }

    IEnumerator ExplosionsCooldown()
    {
        yield return new WaitForSeconds(1.0f);
    }
}
