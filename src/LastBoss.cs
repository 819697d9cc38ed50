/*
 * Runs a boss that always turns to face the tagged Player. Once StartBrawler is set, it walks
 * toward the player, fires a laser at close range and charges at mid range. Flags shared between
 * Update and coroutines sequence the attacks: attacking, Fire and StopLooking for the laser;
 * charged, i, ChargeDes and PickDes for the charge; and StartTriggers with TriggerPlaying for the
 * damage spheres spawned while the beam is on. Damage comes from BulletSpawner values picked by
 * PowerUpManager upgrade levels, through the hit handlers and through burn and electric ticks run
 * from Update. At HP zero or below it plays the defeat animation and blood effects once, sets
 * defeated on the next frame, and after 3 s rolls a pickup and destroys itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class LastBoss : MonoBehaviour
{
    private bool BreakGround = true;
    Vector3 lookDirection;
    GameObject player;
    bool Stop;
    NavMeshAgent NavMeshC;
    /// <summary>
    /// HP starts at 600 and Start does not change it. The slider's range comes from the scene,
    /// since only its value is changed here.
    /// </summary>
    public float PlayerDistance, HP = 600;
    public Animator Anim;
    /// <summary>
    /// ChargeDes is true from the moment Charge is called until the boss comes within 3 units of
    /// TempDes. While it is set, the normal chase and the laser check are skipped.
    /// </summary>
    bool ChargeDes;
    /// <summary>
    /// PickDes asks Update to take the player's current position as TempDes on the next frame.
    /// </summary>
    bool PickDes;
    public Vector3 TempDes;
    public ParticleSystem ChargeParticle;
    public ParticleSystem GroundBreak;
    /// <summary>
    /// StopFloat is the distance to TempDes and is recomputed only while charging. Otherwise it
    /// keeps its last value, which the charge-end check still reads every frame.
    /// </summary>
    public float StopFloat;
    /// <summary>
    /// charged is true during the 3 s ChargeCooldown window, and i counts the Charge calls made
    /// inside that window, capped at 2.
    /// </summary>
    bool charged;
    int i;
    public Slider slider;
    /// <summary>
    /// defeated becomes true one frame after death is first handled. It blocks chasing, charging,
    /// the laser and new beam damage spheres.
    /// </summary>
    bool defeated;
    public GameObject DamageSphere;
    public Transform Target;
    public AudioSource GroundBreaking;
    public bool StartBrawler;

    public PowerUpManager Manager;
    public GameObject Ammo;
    public GameObject Med;
    public GameObject Cash;
    Transform SpawnPos;

    public ParticleSystem BurnEffect;
    bool Burn;
    bool BurnStopStarted;

    public ParticleSystem ElectricEffect;
    bool Electrify;
    bool ElectrifyStopStarted;

    public AudioSource Hurt;

    bool BurnDoDamage = true;
    bool ElectricityDoDamage = true;
    bool AudioCheck = true;

    public ParticleSystem BloodSplatter;
    public AudioSource BloodSplatterAudio;

    BulletSpawner GunsManager;

    private int Difficulty;

    public GameObject FireSphere;
    public Transform FirePosition;
    bool StopLooking;
    public ParticleSystem StartLaser;
    public ParticleSystem LaserBeam;
    public AudioSource LaserAudio;
    /// <summary>
    /// StartTriggers is true while the laser beam is on, and TriggerPlaying keeps only one
    /// TriggerDelay running at a time.
    /// </summary>
    public bool StartTriggers;
    /// <summary>
    /// attacking is true from the start of a laser until it ends. It drives the Fire animation and
    /// blocks new charges.
    /// </summary>
    bool attacking;
    public bool TriggerPlaying;
    public Transform FirePosition1;
    public Transform FirePosition2;
    /// <summary>
    /// Fire is true when a new laser may start. Cooldown restores it 3 s after a laser finishes.
    /// </summary>
    bool Fire = true;
    /// <summary>
    /// Turn-rate factor for the Slerp in Update: 0.6 normally and 0.26 while the beam is on, which
    /// cuts the turn per 60 fps frame from 0.2 to about 0.087.
    /// </summary>
    float Speed = .6f;

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        NavMeshC = gameObject.GetComponent<NavMeshAgent>();
        Anim = gameObject.GetComponent<Animator>();
        // Clearing StartBrawler here discards any inspector value, so only StartDelay turns the
        // boss on.
        StartBrawler = false;

        GameObject PowerUps = GameObject.FindGameObjectWithTag("PowerUpsManager");
        Manager = PowerUps.GetComponent<PowerUpManager>();

        GunsManager = GameObject.FindGameObjectWithTag("GunsManager").GetComponent<BulletSpawner>();

        Difficulty = PlayerPrefs.GetInt("Difficulty");
    }


    void Update()
    {
        // AudioCheck is cleared in the HP branch further down, so this sees it one frame after
        // death is first handled.
        if (AudioCheck == false)
        {
            defeated = true;
        }

        // Turning runs every frame regardless of StartBrawler, so the boss faces the player before
        // it starts and after it is defeated.
        var lookPos = player.transform.position - gameObject.transform.position;
        var rotation = Quaternion.LookRotation(lookPos);
        // Zeroing x and z leaves only y and w, which is a turn about the vertical axis, so the
        // boss never tilts toward a player above or below it.
        rotation.x = 0;
        rotation.z = 0;

        // The boss closes Speed / 3 of the turn in a 60 fps frame; the power of the frame time
        // keeps that turn speed at any frame rate.
        gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, rotation, 1 - Mathf.Pow(1 - Speed / 3f, Time.deltaTime * 60));

        // StopLooking halts the agent during the laser wind-up and beam. Turning continues, so the
        // beam still follows the player at the slower Speed.
        if (StopLooking == true)
        {
            NavMeshC.isStopped = true;
        }
        else
        {
            NavMeshC.isStopped = false;
        }

        if (attacking == true)
        {
            // The Fire animation flag mirrors attacking every frame, so changes to it made
            // elsewhere last at most one frame while a laser runs.
            Anim.SetBool("Fire", true);
        }
        else
        {
            Anim.SetBool("Fire", false);
        }

        if (StartBrawler == true)
        {
            Anim.SetBool("Start", true);

            // While the beam is on, this starts TriggerDelay about every 0.2 s, and each run
            // spawns a pair of damage spheres, roughly 15 pairs over the 3 s beam. The huge
            // stopping distance keeps the agent still.
            if (StartTriggers == true && TriggerPlaying == false && defeated == false)
            {
                NavMeshC.stoppingDistance = 100000f;
                TriggerPlaying = true;
                StartCoroutine(TriggerDelay());
            }

            // Normal chase at speed 5, halting 15 units away. PlayerDistance is only measured
            // here, so during a charge the laser and charge checks use the distance taken just
            // before the charge.
            if (ChargeDes == false && defeated == false)
            {
                NavMeshC.speed = 5;
                NavMeshC.stoppingDistance = 15;
                NavMeshC.destination = player.transform.position;
                PlayerDistance = Vector3.Distance(gameObject.transform.position, player.transform.position);
            }
            if (defeated == false)
            {
                if (ChargeDes == true && PickDes == true)
                {
                    PickDes = false;
                    // This runs on the frame after WaitForCharge sets PickDes, replacing TempDes
                    // with the player's position one frame later.
                    TempDes = player.transform.position;
                }
                if (ChargeDes == true)
                {
                    StopFloat = Vector3.Distance(gameObject.transform.position, TempDes);
                }
                // A distance is never negative, so only the upper bound matters: the charge ends
                // once the boss is within 3 units of TempDes. For example, StopFloat 2.4 ends it,
                // while 3.0 does not.
                if (StopFloat > -10 && StopFloat < 3)
                {
                    ChargeDes = false;
                    PickDes = false;
                    Anim.SetBool("Charge", false);
                    ChargeParticle.Stop();
                }
                // Charge is called on two consecutive frames (i = 0 and 1), and each call starts
                // its own WaitForCharge. Both apply the same fast agent settings 0.2 s later.
                if (charged == true && i < 2)
                {
                    Charge();
                    i++;
                }

                // Far ----------------------------

                if (PlayerDistance > 35 && PlayerDistance < 60 && charged == false && attacking == false)
                {
                    charged = true;
                    StartCoroutine(ChargeCooldown());
                }
            }

            //Close -------------------------------------

            if (defeated == false)
            {
                // Close range means under 25 units, not charging, and Fire re-armed. Between 25
                // and 35 units neither attack starts.
                if (PlayerDistance > 0 && PlayerDistance < 25 && ChargeDes == false && defeated == false && Fire == true)
                {
                    attacking = true;
                    Fire = false;

                    Laser();
                    NavMeshC.stoppingDistance = 100000f;
                }
            }


            // The huge stopping distance stops the agent. GroundBreak and ChargeParticle are
            // stopped so no attack effect keeps playing after the defeat.
            if (HP <= 0)
            {
                Anim.SetBool("Defeated", true);
                NavMeshC.stoppingDistance = 10000f;

                if (AudioCheck)
                {
                    AudioCheck = false;
                    BloodSplatterAudio.Play();
                    BloodSplatter.Play();
                }

                StartCoroutine(DestroyObject());
                GroundBreak.Stop();
                ChargeParticle.Stop();
            }

            // Burn ticks about every 0.5 s for 8 s, about 16 ticks, or roughly 80 damage at level
            // 0 against the boss's 600.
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

            //-----------elecgun---------------------
            if (Electrify == true)
            {
                ElectricEffect.Play();
                if (ElectrifyStopStarted == false)
                {
                    ElectrifyStopStarted = true;
                    StartCoroutine(ElectrifyStop());
                }
                // Electric ticks come about every 0.5 s for 10 s, about 20 ticks, or roughly 200
                // damage at level 0.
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
    /// Laser timeline from Laser: after 0.3 s the agent stops. After 1 s more the beam starts and
    /// turning slows, and the beam lasts 3 s. Then everything resets and Cooldown re-arms Fire 3 s
    /// later. From one laser start to the earliest next one is 0.3 + 1 + 3 + 3 = 7.3 s.
    /// </summary>
    IEnumerator LaserDelay()
    {
        yield return new WaitForSeconds(.3f);
        StopLooking = true;
        yield return new WaitForSeconds(1f);
        LaserBeam.Play();
        LaserAudio.Play();
        Speed = .26f;
        StartTriggers = true;
        // A defeat before this point keeps the beam's damage spheres from starting, though the
        // beam effect and sound still play.
        if (defeated == true)
        {
            StartTriggers = false;
        }
        yield return new WaitForSeconds(3f);
        Anim.SetBool("Fire", false);
        LaserAudio.Stop();
        StartLaser.Stop();
        Speed = .6f;
        StopLooking = false;
        // Cooldown starts while attacking is still true, and Fire stays false for its full 3 s, so
        // a new laser needs both this reset and the cooldown.
        StartCoroutine(Cooldown());
        StartTriggers = false;
        attacking = false;
    }

    /// <summary>
    /// Starts the wind-up effect and animation and hands timing to LaserDelay. Update has already
    /// cleared Fire and set attacking before calling it.
    /// </summary>
    void Laser()
    {
        StartLaser.Play();
        Anim.SetBool("Fire", true);
        StartCoroutine(LaserDelay());
    }
    IEnumerator Cooldown()
    {
        yield return new WaitForSeconds(3f);
        Fire = true;
    }
    /// <summary>
    /// Spawns one damage sphere as a child of each fire position, then blocks the next pair for 0.2
    /// s through TriggerPlaying.
    /// </summary>
    IEnumerator TriggerDelay()
    {
        Instantiate(DamageSphere, FirePosition1);
        Instantiate(DamageSphere, FirePosition2);
        yield return new WaitForSeconds(.2f);
        TriggerPlaying = false;
    }
    /// <summary>
    /// Marks the charge as started at once, so Update stops chasing from the next frame. The huge
    /// stopping distance holds the agent until WaitForCharge sets a real target.
    /// </summary>
    void Charge()
    {

        ChargeDes = true;
        NavMeshC.stoppingDistance = 10000f;
        StartCoroutine(WaitForCharge());
    }
    IEnumerator WaitForCharge()
    {
        yield return new WaitForSeconds(.2f);
        ChargeParticle.Play();
        // The agent heads for where the player stands now. Update picks TempDes once more on the
        // next frame, which StopFloat then measures against.
        TempDes = player.transform.position;
        // The destination is set once from this position; the later TempDes taken by Update only
        // changes where the charge is judged to end.
        NavMeshC.destination = TempDes;
        ChargeDes = true;
        PickDes = true;
        Anim.SetBool("Fire", false);
        Anim.SetBool("Charge", true);
        // Zero stopping distance with speed 50 and acceleration 100 drives the agent straight onto
        // TempDes until Update ends the charge within 3 units. The chase branch later resets speed
        // and stopping distance, but acceleration and angular speed keep these values.
        NavMeshC.stoppingDistance = 0;
        NavMeshC.acceleration = 100;
        NavMeshC.angularSpeed = 270;
        NavMeshC.speed = 50;

    }
    /// <summary>
    /// Closes the charge window 3 s after it opened and resets i, so another pair of Charge calls
    /// can happen once the player is again 35 to 60 units away.
    /// </summary>
    IEnumerator ChargeCooldown()
    {
        yield return new WaitForSeconds(3f);
        charged = false;
        i = 0;
    }
    /// <summary>
    /// Ground-break attack: 1.5 s after it starts, unless defeated, it plays the ground effects and
    /// sound and spawns a damage sphere under Target. BreakGround is set 1.1 s after that.
    /// </summary>
    IEnumerator GroundBreakDelay()
    {
        yield return new WaitForSeconds(1.5f);
        if (defeated == false)
        {
            GroundBreak.Play();
            GroundBreaking.Play();
            Instantiate(DamageSphere, Target);
        }
        yield return new WaitForSeconds(1.1f);
        BreakGround = true;
    }
    /// <summary>
    /// Solid-contact damage: each weapon tag subtracts the BulletSpawner value for the current
    /// upgrade level from HP and the slider, with levels above 3 using the level-3 value.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
        if (StartBrawler == true)
        {
            if (collision.collider.tag == "Rocket")
            {
                if (Manager.RocketDamageIncrease == 0)
                {
                    slider.value = slider.value - GunsManager.Damage11;
                    HP -= GunsManager.Damage11;
                }
                else if (Manager.RocketDamageIncrease == 1)
                {
                    slider.value = slider.value - GunsManager.Damage12;
                    HP -= GunsManager.Damage12;
                }
                else if (Manager.RocketDamageIncrease == 2)
                {
                    slider.value = slider.value - GunsManager.Damage13;
                    HP -= GunsManager.Damage13;
                }
                else if (Manager.RocketDamageIncrease >= 3)
                {
                    slider.value = slider.value - GunsManager.Damage14;
                    HP -= GunsManager.Damage14;
                }

                Hurt.Play();
            }
            if (collision.collider.tag == "Bullet")
            {
                if (Manager.ChainDamageIncrease == 0)
                {
                    slider.value = slider.value - GunsManager.Damage01;
                    HP -= GunsManager.Damage01;
                }
                else if (Manager.ChainDamageIncrease == 1)
                {
                    slider.value = slider.value - GunsManager.Damage02;
                    HP -= GunsManager.Damage02;
                }
                else if (Manager.ChainDamageIncrease == 2)
                {
                    slider.value = slider.value - GunsManager.Damage03;
                    HP -= GunsManager.Damage03;
                }
                else if (Manager.ChainDamageIncrease >= 3)
                {
                    slider.value = slider.value - GunsManager.Damage04;
                    HP -= GunsManager.Damage04;
                }

                Hurt.Play();
            }

            if (collision.collider.tag == "MiniGunBullet")
            {
                if (Manager.MiniGunDamage == 0)
                {
                    slider.value = slider.value - GunsManager.Damage51;
                    HP -= GunsManager.Damage51;
                }
                else if (Manager.MiniGunDamage == 1)
                {
                    slider.value = slider.value - GunsManager.Damage52;
                    HP -= GunsManager.Damage52;
                }
                else if (Manager.MiniGunDamage == 2)
                {
                    slider.value = slider.value - GunsManager.Damage53;
                    HP -= GunsManager.Damage53;
                }
                else if (Manager.MiniGunDamage >= 3)
                {
                    slider.value = slider.value - GunsManager.Damage54;
                    HP -= GunsManager.Damage54;
                }

                Hurt.Play();
            }

        }
    }
    /// <summary>
    /// Trigger-contact damage. Flame and electric hits add direct damage and switch on Burn or
    /// Electrify. A hit while the state is already on does not extend its 8 s or 10 s timer.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (StartBrawler == true)
        {
            if (other.tag == "FlameThrowerBullet")
            {
                if (Manager.FlameDamageIncrease == 0)
                {
                    slider.value = slider.value - GunsManager.Damage21;
                    HP -= GunsManager.Damage21;
                    if (Burn == false)
                    {
                        Burn = true;
                    }
                }
                else if (Manager.FlameDamageIncrease == 1)
                {
                    slider.value = slider.value - GunsManager.Damage22;
                    HP -= GunsManager.Damage22;
                    if (Burn == false)
                    {
                        Burn = true;
                    }
                }
                else if (Manager.FlameDamageIncrease == 2)
                {
                    slider.value = slider.value - GunsManager.Damage23;
                    HP -= GunsManager.Damage23;
                    if (Burn == false)
                    {
                        Burn = true;
                    }
                }
                else if (Manager.FlameDamageIncrease >= 3)
                {
                    slider.value = slider.value - GunsManager.Damage24;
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
                    slider.value = slider.value - GunsManager.Damage31;
                    HP -= GunsManager.Damage31;
                    if (Electrify == false)
                    {
                        Electrify = true;
                    }
                }
                else if (Manager.ElectricDamage == 1)
                {
                    slider.value = slider.value - GunsManager.Damage32;
                    HP -= GunsManager.Damage32;
                    if (Electrify == false)
                    {
                        Electrify = true;
                    }
                }
                else if (Manager.ElectricDamage == 2)
                {
                    slider.value = slider.value - GunsManager.Damage33;
                    HP -= GunsManager.Damage33;
                    if (Electrify == false)
                    {
                        Electrify = true;
                    }
                }
                else if (Manager.ElectricDamage >= 3)
                {
                    slider.value = slider.value - GunsManager.Damage34;
                    HP -= GunsManager.Damage34;
                    if (Electrify == false)
                    {
                        Electrify = true;
                    }
                }


                Hurt.Play();
            }
            // Double-barrel levels are matched exactly from 0 to 3, so any other level deals no
            // damage while Hurt still plays.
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
            // For one pair of colliders Unity sends either a collision or a trigger message, so a
            // rocket is counted through this branch or through the one in OnCollisionEnter.
            if (other.tag == "Rocket")
            {
                if (Manager.RocketDamageIncrease == 0)
                {
                    slider.value = slider.value - GunsManager.Damage11;
                    HP -= GunsManager.Damage11;
                }
                else if (Manager.RocketDamageIncrease == 1)
                {
                    slider.value = slider.value - GunsManager.Damage12;
                    HP -= GunsManager.Damage12;
                }
                else if (Manager.RocketDamageIncrease == 2)
                {
                    slider.value = slider.value - GunsManager.Damage13;
                    HP -= GunsManager.Damage13;
                }
                else if (Manager.RocketDamageIncrease >= 3)
                {
                    slider.value = slider.value - GunsManager.Damage14;
                    HP -= GunsManager.Damage14;
                }

                Hurt.Play();
            }
        }
    }
    /// <summary>
    /// One electric tick of 10, 13, 18 or 22 by ElectricDamage level, applied 0.5 s after Update
    /// starts it. Re-arming ElectricityDoDamage lets Update start the next tick.
    /// </summary>
    IEnumerator ElectrifyDelay()
    {
        yield return new WaitForSeconds(.5f);
        if (Manager.ElectricDamage == 0)
        {
            slider.value = slider.value - 10f;
            HP -= 10;
        }
        else if (Manager.ElectricDamage == 1)
        {
            slider.value = slider.value - 13f;
            HP -= 13;
        }
        else if (Manager.ElectricDamage == 2)
        {
            slider.value = slider.value - 18f;
            HP -= 18;
        }
        else if (Manager.ElectricDamage >= 3)
        {
            slider.value = slider.value - 22f;
            HP -= 22;
        }
        ElectricityDoDamage = true;
    }
    /// <summary>
    /// Ends the electric state 10 s after it began and frees its guard. A tick already waiting
    /// still lands.
    /// </summary>
    IEnumerator ElectrifyStop()
    {
        yield return new WaitForSeconds(10f);
        Electrify = false;
        ElectrifyStopStarted = false;
    }
    /// <summary>
    /// Waits 3 s after defeat is first handled, then rolls a pickup and destroys the boss.
    /// </summary>
    IEnumerator DestroyObject()
    {
        yield return new WaitForSeconds(3f);
        SpawnPickUps();
        Destroy(gameObject);
    }

    /// <summary>
    /// StartBrawler turns on 0.2 s after this starts, so hits and attacks begin a few frames after
    /// the call.
    /// </summary>
    public IEnumerator StartDelay()
    {
        yield return new WaitForSeconds(.2f);

        StartBrawler = true;
    }

    /// <summary>
    /// Entry point for other code to activate the boss; it starts StartDelay on this component.
    /// </summary>
    public void ForStageManager()
    {
        StartCoroutine(StartDelay());
    }

    void SpawnPickUps()
    {
        // Spawn is 0 to 100. Values 0–50 (51 values) drop nothing, 51–70 (20 values) drop ammo,
        // and 71–100 (30 values) drop cash, about 50%, 20% and 30%.
        int Spawn = UnityEngine.Random.Range(0, 101);
        if (Spawn <= 50)
        {

        }
        else if (Spawn <= 70)
        {
            // Created under the boss to take its transform, then detached so the Destroy that
            // follows leaves it in place. Its height is set to 1.5 and its scale reset to 1.
            GameObject AmmoDrop = Instantiate(Ammo, gameObject.transform);
            AmmoDrop.transform.position = new Vector3(AmmoDrop.transform.position.x, 1.5f, AmmoDrop.transform.position.z);
            AmmoDrop.transform.parent = null;
            AmmoDrop.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else
        {
            // Cash is detached the same way and keeps the position and world scale it had under
            // the boss.
            Instantiate(Cash, gameObject.transform).transform.parent = null;
        }
    }

    /// <summary>
    /// One burn tick of 5, 7, 8 or 10 by FlameDamageIncrease level, applied 0.5 s after Update
    /// starts it, then BurnDoDamage is re-armed.
    /// </summary>
    IEnumerator BurnDelay() // Flame Thrower
    {
        yield return new WaitForSeconds(.5f);

        if (Manager.FlameDamageIncrease == 0)
        {
            slider.value = slider.value - 5f;
            HP -= 5;
        }
        else if (Manager.FlameDamageIncrease == 1)
        {
            slider.value = slider.value - 7f;
            HP -= 7;
        }
        else if (Manager.FlameDamageIncrease == 2)
        {
            slider.value = slider.value - 8f;
            HP -= 8;
        }
        else if (Manager.FlameDamageIncrease >= 3)
        {
            slider.value = slider.value - 10f;
            HP -= 10;
        }

        BurnDoDamage = true;
    }

    /// <summary>
    /// Clears Burn 8 s after it was first set and frees the guard, so a later flame hit starts a
    /// new burn.
    /// </summary>
    IEnumerator BurnStop() // Flame Thrower
    {
        yield return new WaitForSeconds(8f);
        Burn = false;
        BurnStopStarted = false;
    }
}
