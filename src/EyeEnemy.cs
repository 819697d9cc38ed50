/*
 * Runs one enemy eye that, once activated through ForStageManager, turns its parent toward the
 * player and fires a laser on a repeating cycle. Cooldown sets Fire, Update turns that into Laser,
 * and LaserDelay charges, fires and slows the turn, then restarts Cooldown. While the beam is on,
 * TriggerDelay spawns DamageToPlayer objects at a steady pace. Hits from tagged projectiles
 * subtract a PowerUpManager-selected BulletSpawner damage from both HP and the slider, and flame
 * or electric hits add damage over time. At zero HP the eye hides, explodes, and after two seconds
 * spawns a pickup and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EyeEnemy : MonoBehaviour
{
    GameObject Player;
    /// <summary>
    /// Turn speed for the slerp in Update. LaserDelay lowers it to 0.25 while the beam fires and
    /// restores 1 afterwards.
    /// </summary>
    private float Speed = 1f;
    /// <summary>
    /// Set from difficulty in Start. Every damage site subtracts the same amount here and from
    /// slider.value, so the bar mirrors HP.
    /// </summary>
    private int HP = 200;
    /// <summary>
    /// Gates all of Update and both hit handlers. Before StartDelay sets it, the eye neither turns,
    /// fires, nor takes damage.
    /// </summary>
    public bool StartEye = false;
    Vector3 lookDirection;
    public Transform parent;
    public Animator Anim;
    /// <summary>
    /// Set once HP reaches zero. It blocks new laser shots and trigger spawns, and keeps the laser
    /// effects stopped.
    /// </summary>
    private bool Destroyed = false;
    private bool Fire = false;
    /// <summary>
    /// True only during the 3-second beam in LaserDelay. TriggerPlaying stops a second TriggerDelay
    /// from starting while one is still waiting.
    /// </summary>
    public bool StartTriggers = false;
    public bool TriggerPlaying = false;
    public Transform TargetGameObject;
    private Vector3 Target;
    public GameObject DamageToPlayer;
    public Transform TargetGameObjectRotation;
    public ParticleSystem StartLaser;
    public ParticleSystem LaserBeam;
    public AudioSource LaserAudio;
    private bool StopLooking = false;
    public AudioSource Explosion;
    public ParticleSystem ExplosionParticles;
    public Slider slider;
    public SkinnedMeshRenderer ObjectRenderer;
    public SkinnedMeshRenderer ObjectRenderer1;
    public PowerUpManager Manager;
    public GameObject Ammo;
    public GameObject Med;
    public GameObject Cash;
    Transform SpawnPos;
    public ParticleSystem BurnEffect;
    private bool Burn = false;
    /// <summary>
    /// Ensures only one BurnStop timer runs per burn. BurnStop clears it together with Burn.
    /// </summary>
    private bool BurnStopStarted;
    bool BurnDoDamage = true;
    public ParticleSystem ElectricEffect;
    private bool Electrify = false;
    private bool ElectrifyStopStarted;
    bool ElectricityDoDamage = true;
    public AudioSource Hurt;
    private BulletSpawner GunsManager;

    void Start()
    {
        // Start finds the player, power-up manager and guns manager by tag, so the scene must
        // contain objects with those tags.
        Player = GameObject.FindGameObjectWithTag("Player");
        // The first shot can be armed 3 seconds after spawn, but Update only uses Fire while
        // StartEye is true.
        StartCoroutine(Cooldown());
        Target = TargetGameObject.position;
        GameObject Powerups = GameObject.FindGameObjectWithTag("PowerUpsManager");
        Manager = Powerups.GetComponent<PowerUpManager>();
        GunsManager = GameObject.FindGameObjectWithTag("GunsManager").GetComponent<BulletSpawner>();
        // Difficulty above 8 gives 200 HP, otherwise 100. For example, 9 gives 200 and 8 gives
        // 100. Slider maximum and value match, so the bar starts full.
        if (PlayerPrefs.GetInt("Difficulty") > 8)
        {
            HP = 200;
            slider.maxValue = 200;
            slider.value = 200;
        }
        else
        {
            HP = 100;
            slider.maxValue = 100;
            slider.value = 100;
        }

    }
    // Update is called once per frame
    void Update()
    {
        if(StartEye == true)
        {         
            Quaternion LookDefault = Quaternion.LookRotation(Player.transform.position - parent.transform.position);
            // Zeroing the x and z parts of the rotation keeps only a turn about the vertical axis,
            // so the eye does not pitch or roll toward the player.
            LookDefault.x = 0; LookDefault.z = 0;
            // At 60 fps, Speed 1 closes about 0.33 of the turn per frame and Speed 0.25 about
            // 0.08; the power of the frame time keeps that turn speed at any frame rate.
            parent.transform.rotation = Quaternion.Slerp(parent.transform.rotation, LookDefault, 1 - Mathf.Pow(1 - Speed / 3f, Time.deltaTime * 60));

            // Each TriggerDelay clears TriggerPlaying 0.2 seconds after spawning, so the 3-second
            // beam produces roughly 15 DamageToPlayer objects.
            if (StartTriggers == true && TriggerPlaying == false && Destroyed == false)
            {
                TriggerPlaying = true;
                StartCoroutine(TriggerDelay());
            }

            if (Fire == true && Destroyed == false)
            {
                // Clearing Fire first makes each Cooldown produce exactly one Laser call.
                Fire = false;
                Laser();
            }

            if (HP <= 0 && Destroyed == false)
            {
                // Destroyed makes the explosion and DestroyObject start only once, even if later
                // hits push HP further below zero.
                Destroyed = true;
                ObjectRenderer.enabled = false;
                ObjectRenderer1.enabled = false;
                Explosion.Play();
                ExplosionParticles.Play();
                StartCoroutine(DestroyObject());
            }

            if(Destroyed == true)
            {
                // This runs every frame after death, so a LaserDelay still running and calling
                // LaserBeam.Play is stopped again on the next frame.
                LaserBeam.Stop();
                StartLaser.Stop();
                LaserAudio.Stop();
            }

            // One BurnStop runs per burn and clears Burn 8 seconds after it began. BurnDoDamage
            // limits the ticks to one every 0.5 seconds.
            if(Burn == true)
            {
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

            // This follows the same pattern as Burn: effect shown while Electrify is set, cleared
            // 10 seconds after it began, with ticks spaced by ElectricityDoDamage.
            if(Electrify == true)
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
    /// Starts the charge particles and the Fire animation. LaserDelay handles all of the timing.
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
    /// Timeline from Laser: at 2 seconds the beam and audio start, turning slows and trigger
    /// spawning begins. At 5 seconds the animation, audio and charge particles stop. At 5.3 seconds
    /// speed returns to 1 and Cooldown restarts, so the next shot comes about 8.3 seconds after
    /// this one.
    /// </summary>
    IEnumerator LaserDelay()
    {
        yield return new WaitForSeconds(1f);
        StopLooking = true;
        yield return new WaitForSeconds(1f);
        LaserBeam.Play();
        LaserAudio.Play();
        Speed = 0.25f;
        StartTriggers = true;
        yield return new WaitForSeconds(3);
        Anim.SetBool("Fire", false);
        LaserAudio.Stop();
        StartLaser.Stop();
        StartTriggers = false;
        yield return new WaitForSeconds(0.3f);
        Speed = 1f;
        StopLooking = false;
        StartCoroutine(Cooldown());
    }

    IEnumerator TriggerDelay()
    {
        // The spawned object is parented to TargetGameObjectRotation, so it follows that
        // transform's position and rotation.
        Instantiate(DamageToPlayer, TargetGameObjectRotation);
        yield return new WaitForSeconds(0.2f);
        TriggerPlaying = false;
    }

    /// <summary>
    /// The 2-second wait gives the explosion sound and particles time to play before the object is
    /// destroyed.
    /// </summary>
    IEnumerator DestroyObject()
    {
        yield return new WaitForSeconds(2f);
        SpawnPickUps();
        Destroy(gameObject);
    }

    /// <summary>
    /// Handles solid collisions from rockets, bullets and minigun bullets. Upgrade levels 0 to 2
    /// each choose their own damage field, and any level of 3 or more uses the fourth.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
      if(StartEye == true)
        {
            if(collision.collider.tag == "Rocket")
            {
               // For example, RocketDamageIncrease 5 matches the last branch and subtracts
               // Damage14. A negative level matches no branch, yet Hurt still plays.
               if(Manager.RocketDamageIncrease == 0)
                {
                    slider.value -= GunsManager.Damage11;
                    HP -= GunsManager.Damage11;
                }
                else if(Manager.RocketDamageIncrease == 1)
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

            if(collision.collider.tag == "Bullet")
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
    /// Handles trigger colliders. Rockets appear here as well as in OnCollisionEnter, so a rocket
    /// deals damage whether its collider is a trigger or not.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (StartEye == true)
        {
            if (other.tag == "FlameThrowerBullet")
            {
                if (Manager.FlameDamageIncrease == 0)
                {
                    slider.value -= GunsManager.Damage21;
                    HP -= GunsManager.Damage21;
                    // Burn that is already on stays on. A new hit does not restart the 8 seconds
                    // counted by BurnStop.
                    if (Burn != true)
                    {
                        Burn = true;
                    }
                }
                else if (Manager.FlameDamageIncrease == 1)
                {
                    slider.value -= GunsManager.Damage22;
                    HP -= GunsManager.Damage22;
                    if (Burn != true)
                    {
                        Burn = true;
                    }
                }
                else if (Manager.FlameDamageIncrease == 2)
                {
                    slider.value -= GunsManager.Damage23;
                    HP -= GunsManager.Damage23;
                    if (Burn != true)
                    {
                        Burn = true;
                    }
                }
                else if (Manager.FlameDamageIncrease >= 3)
                {
                    slider.value -= GunsManager.Damage24;
                    HP -= GunsManager.Damage24;
                    if (Burn != true)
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
                    // As with Burn, a fresh hit does not extend the 10-second window started by
                    // ElectrifyStop.
                    if (Electrify != true)
                    {
                        Electrify = true;
                    }
                }
                else if (Manager.ElectricDamage == 1)
                {
                    slider.value -= GunsManager.Damage32;
                    HP -= GunsManager.Damage32;
                    if (Electrify != true)
                    {
                        Electrify = true;
                    }
                }
                else if (Manager.ElectricDamage == 2)
                {
                    slider.value -= GunsManager.Damage33;
                    HP -= GunsManager.Damage33;
                    if (Electrify != true)
                    {
                        Electrify = true;
                    }
                }
                else if (Manager.ElectricDamage >= 3)
                {
                    slider.value -= GunsManager.Damage34;
                    HP -= GunsManager.Damage34;
                    if (Electrify != true)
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
    /// Applies one tick 0.5 seconds after it starts, dealing 10, 13, 18 or 22 by level, then
    /// re-arms ElectricityDoDamage so Update can start the next tick. At level 0, about 20 ticks in
    /// 10 seconds deal about 200.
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
    /// Clearing both flags lets a later electric hit start a new effect and a new 10-second window.
    /// </summary>
    IEnumerator ElectrifyStop()
    {
        yield return new WaitForSeconds(10f);
        Electrify = false;
        ElectrifyStopStarted = false;
    }

    /// <summary>
    /// StartEye is set 0.1 seconds after activation rather than immediately.
    /// </summary>
    IEnumerator StartDelay()
    {
        yield return new WaitForSeconds(0.1f);
        StartEye = true;       
    }

    /// <summary>
    /// Public entry point for activating the eye. Calling it twice starts two delays that both only
    /// set StartEye to true.
    /// </summary>
    public void ForStageManager()
    {
        StartCoroutine(StartDelay());
    }

    void SpawnPickUps()
    {
        // Random.Range with ints excludes the maximum, so RNG falls in 0 to 100. Values 71 to 100
        // drop Cash and 51 to 70 drop Ammo.
        int RNG = Random.Range(0, 101);
        if(RNG > 70)
        {
            // The drop is created as a child to take this object's position, then detached so
            // Destroy(gameObject) does not remove it.
            var CashDrop = Instantiate(Cash, gameObject.transform);
            CashDrop.transform.parent = null;
        }
        else
        {
            if (RNG > 50)
            {
                var AmmoDrop = Instantiate(Ammo, gameObject.transform);
                // Places the ammo at height 1.5. Once the parent is removed, localScale is set to
                // 1 so the drop does not keep a scale taken from the eye.
                AmmoDrop.transform.position = new Vector3(AmmoDrop.transform.position.x, 1.5f, AmmoDrop.transform.position.z);
                AmmoDrop.transform.parent = null;                
                AmmoDrop.transform.localScale = new Vector3(1, 1, 1);
            }
        }
    }

    /// <summary>
    /// Same pattern as ElectrifyDelay, with ticks of 5, 7, 8 or 10 by flame level. At level 0,
    /// about 16 ticks in 8 seconds deal about 80.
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
    /// Clearing both flags lets a later flame hit start a new burn and a new 8-second timer.
    /// </summary>
    IEnumerator BurnStop()
    {
        yield return new WaitForSeconds(8f);
        Burn = false;
        BurnStopStarted = false;
    }
}
