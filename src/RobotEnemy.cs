using UnityEngine;
using UnityEngine.AI;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Melee enemy that chases the player once the stage manager starts it, swipes when close, takes
/// weapon and debuff damage, and drops a pickup when it dies.
/// </summary>
public class RobotEnemy : MonoBehaviour
{
    /// <summary>
    /// Starts true so the first swipe in range spawns damage spheres at once; CooldownRefresh sets
    /// it back to true one second after each spawn.
    /// </summary>
    bool Cooldown = true;//used to decrease enemy collider/damage sphere time
    int HP = 30;
    GameObject Player;
    NavMeshAgent NavMeshC;
    public Animator Anim;
    /// <summary>
    /// Also gates the swipe attack, so once the death animation has started the robot no longer
    /// spawns damage spheres.
    /// </summary>
    bool Des = true;//bool used to play death animation
    bool StartRobot;//used to start enemy movement
    public float PlayerDistance;
    public GameObject DamageSphere;//damage sphere prefab
    public GameObject DamageSphereTrigger;//collider for damage sphere for other triggers
    public Transform Target;// point of player attack

    [HideInInspector]
    public Slider slider;//hp bar slider

    PowerUpManager Manager;//power up manager used for gun damage increases

    //pickups
    public GameObject Ammo;
    public GameObject Med;
    public GameObject Cash;
    Transform SpawnPos;

    //particle Effects
    bool BurnDoDamage = true;
    public ParticleSystem BurnEffect;//used to play burn effect
    bool Burn;
    bool BurnStopStarted;

    public ParticleSystem ElectricEffect;//used to play electric effect
    bool Electrify;
    bool ElectrifyStopStarted;
    bool ElectricityDoDamage = true;

    public AudioSource Hurt;//used to play audio effect when hurt

    //difficulty setting
    public int Difficulty;

    public ParticleSystem BloodSplatter;//used to playe blood splatter animation
    public AudioSource BloodSplatterAudio;//blood splatter sound when dead
    bool AudioCheck = true;//used to play blook splatter sound once

    BulletSpawner GunsManager;//handles gun damages
    /// <summary>
    /// Difficulty comes from PlayerPrefs, and GetInt returns 0 when the key is missing. With 0 or a
    /// negative value none of the branches run, so HP and Speed keep their field values of 30 and
    /// 18, as at difficulty 4, and the slider keeps its Inspector values. The slider must be
    /// assigned in the scene even though it is hidden from the Inspector.
    /// </summary>
    void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player");//player
        NavMeshC = this.gameObject.GetComponent<NavMeshAgent>();//enemy navmesh
        Anim = this.gameObject.GetComponent<Animator>();//enemy animator
        GameObject PowerUps = GameObject.FindGameObjectWithTag("PowerUpsManager");//power up manager
        Manager = PowerUps.GetComponent<PowerUpManager>();//handles power up gun damage
        //get difficulty
        Difficulty = PlayerPrefs.GetInt("Difficulty");
        //get gun manager
        GunsManager = GameObject.FindGameObjectWithTag("GunsManager").GetComponent<BulletSpawner>();
        //setting hp for each difficulty
        if (Difficulty == 1)
        {
            HP = 10;
            slider.maxValue = 10;
            slider.value = 10;
            Speed = 14;
        }
        else if (Difficulty == 2)
        {
            HP = 20;
            slider.maxValue = 20;
            slider.value = 20;
            Speed = 14;
        }
        else if (Difficulty == 3)
        {
            HP = 25;
            slider.maxValue = 25;
            slider.value = 25;
            Speed = 16;
        }
        else if (Difficulty >= 4)
        {
            HP = 30;
            slider.maxValue = 30;
            slider.value = 30;
            Speed = 18;
        }
    }
    int Speed = 18;
    /// <summary>
    /// Nothing runs until ForStageManager has started the robot, including movement, attacks, death
    /// handling and debuff ticks.
    /// </summary>
    void Update()
    {
        if (StartRobot)//if stage manager start boolean is true
        {
            NavMeshC.acceleration = 20;
            NavMeshC.speed = Speed;
            NavMeshC.angularSpeed = 10000;
            NavMeshC.stoppingDistance = 8;
            // The destination is refreshed every frame so the agent keeps tracking a moving
            // player. It halts 8 units away, just inside the 9-unit swipe range.
            NavMeshC.destination = Player.transform.position;//go towards player ever frame
            PlayerDistance = Vector3.Distance(this.gameObject.transform.position, Player.transform.position);//calculate distance
            Anim.SetBool("Start", true);
            // The swipe only starts under 9 units, so it always fires from the 8-unit stopping
            // point.
            if (PlayerDistance < 9 && Des)//plays swipe attack
            {
                Anim.SetBool("Attack", true);
                //plays DamageSphere and Sphere with trigger component which causes damage to slowly reduce. must wait for cooldown after every activation
                if (Cooldown)
                {
                    // The flag is cleared before spawning, so only one pair of spheres appears per
                    // one-second window however many frames the robot stays in range.
                    Cooldown = false;
                    // The spheres are parented to Target, so they follow the attack point while
                    // the robot moves.
                    Instantiate(DamageSphere, Target);
                    Instantiate(DamageSphereTrigger, Target);
                    StartCoroutine(CooldownRefresh());
                }
            }
            else
            {
                Anim.SetBool("Attack", false);
            }


            if (HP <= 0)//if enemy hp is 0
            {
                // A stopping distance of 1000 keeps the agent in place without clearing its
                // destination.
                NavMeshC.stoppingDistance = 1000;//stop enemy from moving towards player
                if (AudioCheck)//play blood splatter
                {
                    // The flag is cleared first, so the sound and particles start once even though
                    // this block runs on every frame while HP is at or below zero.
                    AudioCheck = false;
                    BloodSplatterAudio.Play();
                    BloodSplatter.Play();
                }
                if (Des)//plays death animation
                {
                    Des = false;//disables the update to run again and rerun the death animation
                    Anim.SetBool("Destroy", true);
                }

                StartCoroutine(DestroyObject());//destory coroutine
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
                    // Only one tick is pending at a time. At 0.5 s per tick, an 8 s burn deals
                    // about 16 ticks, which is roughly 80 damage at flame level 0 (16 × 5).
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
                    // Same pattern as burn. Over 10 s there are about 20 ticks of 0.5 s, which is
                    // roughly 200 damage at electric level 0 (20 × 10).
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
    //DamageSphere cooldown refreshing
    IEnumerator CooldownRefresh()
    {
        yield return new WaitForSeconds(1f);//1 second time period
        Cooldown = true;
    }
    //destroy enemy and spawn pickups at current enemy location
    IEnumerator DestroyObject()
    {
       
        yield return new WaitForSeconds(1.5f);
        SpawnPickUps();
        Destroy(gameObject);
    }
    //player bullet damage to enemy
    private void OnCollisionEnter(Collision collision)
    {
        if (StartRobot)
        {
            // Rockets are handled here and in OnTriggerEnter, so a rocket damages the robot
            // whether its collider is solid or a trigger.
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
    }
    //player gun damage to enemy if flame thrower, electric gun or double barrel bullets
    private void OnTriggerEnter(Collider other)
    {
        if (StartRobot)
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
    //stop electrify effect
    IEnumerator ElectrifyStop()
    {
        yield return new WaitForSeconds(10f);
        Electrify = false;
        ElectrifyStopStarted = false;
    }
    //delay for start boolean to activate from stage manager
    IEnumerator StartDelay()
    {
        yield return new WaitForSeconds(0.1f);
        StartRobot = true;
    }
    /// <summary>
    /// Entry point for the stage manager; the robot stays idle until this is called.
    /// </summary>
    public void ForStageManager()
    {
        StartCoroutine(StartDelay());
    }
    //spawn pickup depending on random number. 20% for nothing. 20% for ammo. else money
    void SpawnPickUps()
    {
        int RandomNumber = Random.Range(0, 101);
        if (RandomNumber > 40)
        {
            // Spawning under this transform places the pickup at the robot. Unparenting it
            // straight away keeps it in the scene after the robot is destroyed.
            Instantiate(Cash, this.gameObject.transform).transform.parent = null;
        }
        else if (RandomNumber > 20)
        {
            GameObject TempObject = Instantiate(Ammo, this.gameObject.transform);
            // The height is fixed at 1.5 whatever the robot's own height, so the ammo sits at a
            // consistent level.
            TempObject.transform.position = new Vector3(TempObject.transform.position.x, 1.5f, TempObject.transform.position.z);
            TempObject.transform.parent = null;
            // The scale is reset after unparenting so the pickup does not keep any scale inherited
            // from the robot.
            TempObject.transform.localScale = new Vector3(1, 1, 1);
        }

    }
    //delay before burn debuff does another tick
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
    //stop burn effect
    IEnumerator BurnStop()
    {
        yield return new WaitForSeconds(8f);
        Burn = false;
        BurnStopStarted = false;
    }
}
