/*
 * Drives a melee enemy that chases the tagged Player on a NavMeshAgent, spawns damage spheres at
 * Target while within 8 units, and dies when HP reaches zero. It does nothing until
 * ForStageManager starts it. Start reads the Difficulty preference to set HP and the health
 * slider, and Update uses the same value each frame to pick the chase speed. Hits arrive through
 * OnCollisionEnter and OnTriggerEnter. Each hit looks up a per-weapon damage value in the
 * BulletSpawner, chosen by the upgrade level held in PowerUpManager, and subtracts it from both HP
 * and the slider. Flame and electric hits also set Burn or Electrify, which Update turns into
 * half-second damage ticks that end on a timer. On death it plays blood effects once, then after
 * 1.5 s rolls a pickup drop and destroys itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HazmatMelee : MonoBehaviour
{
    /// <summary>
    /// Found by the Player tag in Start; Update uses it both as the chase target and as the point
    /// the attack distance is measured from.
    /// </summary>
    GameObject Player;
    NavMeshAgent NavMeshC;
    public Animator Anim;
    /// <summary>
    /// Gate for all behaviour: Update does nothing and both hit handlers ignore contacts until it
    /// is true. StartDelay sets it 0.1 s after ForStageManager.
    /// </summary>
    public bool StartMelee;
    public float PlayerDistance;

    /// <summary>
    /// Prefabs spawned as children of Target on each attack, at most one pair per second through
    /// Cooldown.
    /// </summary>
    public GameObject DamageSphere;
    public GameObject DamageSphereTrigger;

    /// <summary>
    /// Health bar kept in step with HP, since every damage path subtracts the same amount from
    /// both. Unity clamps the slider at its minimum, while HP can go below zero.
    /// </summary>
    public Slider slider;

    /// <summary>
    /// Holds the upgrade levels that decide which damage value each hit or tick applies.
    /// </summary>
    PowerUpManager Manager;
    public GameObject Ammo;
    public GameObject Med;
    public GameObject Cash;
    Transform SpawnPos;

    public ParticleSystem BurnEffect;
    /// <summary>
    /// Burn marks the enemy as burning. BurnStopStarted keeps a single BurnStop timer running for
    /// each burn.
    /// </summary>
    bool Burn;
    bool BurnStopStarted;

    public ParticleSystem ElectricEffect;
    /// <summary>
    /// Set by an electric hit. While it is true, Update plays ElectricEffect and schedules
    /// ElectrifyDelay ticks until ElectrifyStop clears it.
    /// </summary>
    bool Electrify;
    bool ElectrifyStopStarted;

    public AudioSource Hurt;

    /// <summary>
    /// The default of 200 only survives when Difficulty is 0 or negative, because Start overwrites
    /// it for every other value.
    /// </summary>
    private int HP = 200;
    /// <summary>
    /// BurnDoDamage and ElectricityDoDamage are true when no damage tick is pending. Clearing them
    /// before starting the delay coroutine keeps only one tick in flight per effect.
    /// </summary>
    bool BurnDoDamage = true;
    bool ElectricityDoDamage = true;
    /// <summary>
    /// Lets the death effects play on the first frame HP is at or below zero, and never again.
    /// </summary>
    bool AudioCheck = true;
    public int Difficulty;
    /// <summary>
    /// True when an attack may spawn damage spheres; CooldownRefresh restores it 1 s after it is
    /// cleared.
    /// </summary>
    bool Cooldown = true;

    public ParticleSystem BloodSplatter;
    public AudioSource BloodSplatterAudio;
    public Transform Target;

    BulletSpawner GunsManager;
    void Start()
    {
        // FindGameObjectWithTag returns null when no object has the tag, so Start throws at once
        // if PowerUpsManager or GunsManager is missing, and Update throws later if Player is.
        Player = GameObject.FindGameObjectWithTag("Player");
        NavMeshC = gameObject.GetComponent<NavMeshAgent>();
        Anim = gameObject.GetComponent<Animator>();

        GameObject PowerUps = GameObject.FindGameObjectWithTag("PowerUpsManager");
        Manager = PowerUps.GetComponent<PowerUpManager>();

        // PlayerPrefs.GetInt returns 0 when the key has never been saved.
        Difficulty = PlayerPrefs.GetInt("Difficulty");

        GunsManager = GameObject.FindGameObjectWithTag("GunsManager").GetComponent<BulletSpawner>();
        // Branch order matters: 8 and above is tested first, so the final Difficulty >= 4 branch
        // only catches 4 to 7. For example, Difficulty 5 gives 80 HP and 9 gives 240. Difficulty 0
        // matches nothing, which leaves HP at 200 and the slider as set in the scene.
        if (Difficulty >= 8)
        {
            HP = 240;
            slider.maxValue = 240;
            slider.value = 240;
        }
        else if (Difficulty == 1)
        {
            HP = 30;
            slider.maxValue = 30;
            slider.value = 30;
        }
        else if (Difficulty == 2)
        {
            HP = 40;
            slider.maxValue = 40;
            slider.value = 40;
        }
        else if (Difficulty == 3)
        {
            HP = 60;
            slider.maxValue = 60;
            slider.value = 60;
        }
        else if (Difficulty >= 4)
        {
            HP = 80;
            slider.maxValue = 80;
            slider.value = 80;
        }
    }

    // Update is called once per frame
    void Update()
    {

        if (StartMelee)
        {
            // Acceleration, speed, angular speed and stopping distance are all reapplied every
            // frame while active, so values set in the inspector are overridden.
            NavMeshC.acceleration = 20;

            // Chase speed is 10 for Difficulty 8 and above and 8 for 1 to 7. Difficulty 0 or below
            // leaves the agent's own speed unchanged.
            if (Difficulty >= 8)
            {
                NavMeshC.speed = 10f;
            }
            else if (Difficulty == 1)
            {
                NavMeshC.speed = 8;
            }
            else if (Difficulty == 2)
            {
                NavMeshC.speed = 8;
            }
            else if (Difficulty >= 3)
            {
                NavMeshC.speed = 8;
            }

            // A very high angular speed lets the agent swing to face along its path almost at
            // once.
            NavMeshC.angularSpeed = 10000;
            NavMeshC.stoppingDistance = 5;

            // The destination is refreshed every frame so the path keeps following the moving
            // player.
            NavMeshC.destination = Player.transform.position;

            PlayerDistance = Vector3.Distance(gameObject.transform.position, Player.transform.position);

            Anim.SetBool("Start", true);

            // The 8-unit attack range is larger than the 5-unit stopping distance, so the enemy
            // starts attacking while still closing in and keeps attacking once it halts. For
            // example, at distance 6 it is already attacking, and the agent stops at about 5.
            if (PlayerDistance < 8 && HP > 0)
            {
                Anim.SetBool("Attack", true);
                if (Cooldown)
                {
                    Cooldown = false;
                    // Both prefabs are created as children of Target so they take its position.
                    // CooldownRefresh re-arms Cooldown after 1 s, which gives at most one pair per
                    // second.
                    Instantiate(DamageSphere, Target);
                    Instantiate(DamageSphereTrigger, Target);
                    StartCoroutine(CooldownRefresh());
                }
            }
            else
            {
                Anim.SetBool("Attack", false);
            }

            if (HP <= 0)
            {
                // A stopping distance of 1000 makes the agent treat itself as already arrived, so
                // it stops moving toward the player once dead.
                NavMeshC.stoppingDistance = 1000f;

                if (AudioCheck)
                {
                    Anim.SetBool("Attack", false);
                    Anim.SetBool("Destroy", true);
                    AudioCheck = false;
                    BloodSplatterAudio.Play();
                    BloodSplatter.Play();
                }
                StartCoroutine(DestroyObject());

            }

            // One BurnStop runs per burn. Burn is cleared 8 s after the burn began, not 8 s after
            // the last flame hit.
            if (Burn == true)
            {
                BurnEffect.Play();
                if (BurnStopStarted == false)
                {
                    BurnStopStarted = true;
                    StartCoroutine(BurnStop());
                }
                // BurnDelay takes 0.5 s and re-arms BurnDoDamage at its end, so a burn ticks about
                // every half second. Over the 8 s of a burn that is about 16 ticks, so at upgrade
                // level 0 (5 per tick) it deals roughly 80 damage on top of the flame hits
                // themselves.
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
                // This uses the same single stop timer as burn, and Electrify clears 10 s after the
                // first frame it was set.
                if (ElectrifyStopStarted == false)
                {
                    ElectrifyStopStarted = true;
                    StartCoroutine(ElectrifyStop());
                }
                // Electric ticks use the same half-second rhythm but last 10 s. That is about 20
                // ticks, so at level 0 (10 per tick) roughly 200 damage, most of the 240 HP the
                // enemy has on the highest difficulties.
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

    IEnumerator CooldownRefresh()
    {
        yield return new WaitForSeconds(1);
        Cooldown = true;
    }

    /// <summary>
    /// Runs 1.5 s after death is first handled: rolls for a pickup, then destroys the enemy.
    /// </summary>
    IEnumerator DestroyObject()
    {
        yield return new WaitForSeconds(1.5f);
        SpawnPickUps();
        Destroy(gameObject);
    }

    void SpawnPickUps()
    {
        // Random.Range with int bounds excludes the upper one, so Spawn is 0 to 100. Values 0–20
        // (21 values) drop nothing, 21–40 (20 values) drop ammo, and 41–100 (60 values) drop cash,
        // about 21%, 20% and 59%.
        int Spawn = UnityEngine.Random.Range(0, 101);
        if (Spawn <= 20)
        {

        }
        else if (Spawn <= 40)
        {
            // The drop is created as a child of the enemy so it starts at the enemy's transform.
            // It is then detached so the Destroy that follows does not take it along. Its height
            // is fixed at 1.5, and its scale is reset to 1 so it does not keep the world scale it
            // had under the enemy.
            GameObject AmmoDrop = Instantiate(Ammo, gameObject.transform);
            AmmoDrop.transform.position = new Vector3(AmmoDrop.transform.position.x, 1.5f, AmmoDrop.transform.position.z);
            AmmoDrop.transform.parent = null;
            AmmoDrop.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else
        {
            // Cash is detached the same way but keeps the position and world scale it had under
            // the enemy.
            Instantiate(Cash, gameObject.transform).transform.parent = null;
        }
    }

    /// <summary>
    /// One electric tick, applied 0.5 s after Update starts it: 10, 13, 18 or 22 damage by
    /// ElectricDamage level, with level 3 and above sharing 22. Re-arming ElectricityDoDamage at
    /// the end lets Update start the next tick.
    /// </summary>
    IEnumerator ElectrifyDelay()
    {
        yield return new WaitForSeconds(0.5f);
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
    /// Ends the electric state 10 s after it began and clears ElectrifyStopStarted so a later hit
    /// can start a new timer. A tick already waiting in ElectrifyDelay still lands after this.
    /// </summary>
    IEnumerator ElectrifyStop()
    {
        yield return new WaitForSeconds(10f);
        Electrify = false;
        ElectrifyStopStarted = false;
    }
    /// <summary>
    /// One burn tick of 5, 7, 8 or 10 damage by FlameDamageIncrease level, applied 0.5 s after
    /// Update starts it, with levels 3 and above sharing 10.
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
    /// Clears Burn and its guard 8 s after they were set. Flame hits during those 8 s do not extend
    /// the burn, and a hit after it ends starts a new cycle.
    /// </summary>
    IEnumerator BurnStop() // Flame Thrower
    {
        yield return new WaitForSeconds(8f);
        Burn = false;
        BurnStopStarted = false;
    }

    /// <summary>
    /// Entry point for other code to activate the enemy. Because of the 0.1 s wait, activation
    /// takes effect on a later frame, not on the calling frame.
    /// </summary>
    public void ForStageManager()
    {
        StartCoroutine(StartDelay());
    }

    IEnumerator StartDelay()
    {
        yield return new WaitForSeconds(0.1f);
        StartMelee = true;
    }

    /// <summary>
    /// Handles solid contacts from Rocket, Bullet and MiniGunBullet colliders. Each tag subtracts
    /// the BulletSpawner damage for the player's current upgrade level of that weapon; for example,
    /// ChainDamageIncrease 2 applies Damage03 to a Bullet hit. Levels above 3 use the level-3
    /// value.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
        if (StartMelee == true)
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

                // AudioSource.Play restarts the clip, so hits in quick succession cut each other's
                // hurt sound short.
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
    /// Handles trigger contacts. Flame and electric hits apply direct damage and also switch on
    /// Burn or Electrify, which Update turns into damage over time. A hit while the state is
    /// already on only adds its direct damage and does not reset the timer.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (StartMelee == true)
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
            // Unlike the other weapons, double-barrel levels are matched exactly from 0 to 3. A
            // level outside that range deals no damage, while Hurt still plays.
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
            // For one pair of colliders Unity sends either a collision or a trigger message,
            // depending on whether either is a trigger. A rocket is therefore counted through this
            // branch or through the one in OnCollisionEnter.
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
}
