/*
 * Sets up and runs one generated room. On Start it reads the saved difficulty, adds decoration,
 * places either one enemy lineup from a table or a fixed boss group, may drop a health pickup, and
 * starts timed coroutines. The room's GameObject tag picks the path: "StartTemplate",
 * "BossRoomSpawned" and "ElevatorRoom" each behave differently from ordinary rooms. Enemies are
 * frozen 1.5 s in and woken once when any TriggerCheck sets Close, which also shuts the gates.
 * Each frame, Update drives the gates and wall colliders from the shared Close flag and starts a
 * Finish check that reopens the room once the tracked enemy slots are empty. Later passes remove
 * blockades on sides flagged by the BlockadeTrigger objects, and boss rooms choose one elevator
 * side.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Most inspector references are dereferenced without null checks by Start, Update and the
/// coroutines, so they must all be assigned. The exceptions are the enemy slots and each trigger's
/// PossibleTemplate.
/// </summary>
public class StageManager : MonoBehaviour
{
    /// <summary>
    /// Start overwrites this with the saved "Difficulty" preference, so an inspector value does not
    /// last. The branches handle 1 to 20. PlayerPrefs.GetInt returns 0 for a missing key; 0 falls
    /// into the lowest tier of the range checks but matches no exact-value branch.
    /// </summary>
    public int Difficulty;

    /// <summary>
    /// Each trigger exposes a Close flag. Update locks the room as soon as any one of the four has
    /// it set.
    /// </summary>
    public TriggerCheck Trigger1;
    public TriggerCheck Trigger2;
    public TriggerCheck Trigger3;
    public TriggerCheck Trigger4;

    /// <summary>
    /// Update sets each animator's "Close" bool every frame from this component's Close field.
    /// </summary>
    public Animator Gate1;
    public Animator Gate2;
    public Animator Gate3;
    public Animator Gate4;

    /// <summary>
    /// These colliders are enabled while the room is closed and disabled while it is open. They
    /// switch in the same frame as the gates.
    /// </summary>
    public Collider wallStopper1;
    public Collider wallStopper2;
    public Collider wallStopper3;
    public Collider wallStopper4;

    public GameObject BossTrigger1;
    public GameObject BossTrigger2;
    public GameObject BossTrigger3;
    public GameObject BossTrigger4;

    public GameObject ElevatorTrigger1;
    public GameObject ElevatorTrigger2;
    public GameObject ElevatorTrigger3;
    public GameObject ElevatorTrigger4;

    /// <summary>
    /// Close is the room's locked state. Once Finished is true, Update no longer sets Close from
    /// the triggers, so a cleared room stays open.
    /// </summary>
    public bool Close;
    public bool Finished;
    /// <summary>
    /// EnemyCheckDelay sets this after 1.5 s. Finish requires it, so a room cannot count as cleared
    /// during the first 1.5 s, even while every enemy slot is still empty.
    /// </summary>
    bool Check;
    /// <summary>
    /// Starts true and is cleared on the first frame the room is closed, so the wake-up loop in
    /// Update runs only once per room.
    /// </summary>
    bool Done = true;
    /// <summary>
    /// Loop index shared by the wake-up loop in Update and the freeze loop in EnemyCheckDelay.
    /// </summary>
    int i;

    /// <summary>
    /// Both loops read Enemies[0] through Enemies[29], so the array must hold at least 30 entries.
    /// Finish tests only the first 21.
    /// </summary>
    public EnemyCheck StageEnemies;

    public AudioSource DoorSlam;
    /// <summary>
    /// Set on the first close and never reset, so the door slam plays at most once per room.
    /// </summary>
    bool played;

    public LevelGeneration LevelGenerator;
    public GameObject Elevator;
    public Transform ElevatorSpawn;
    /// <summary>
    /// ElevatorSpawnDelay sets one of these in boss rooms to mark the side, 1 to 4, chosen for the
    /// elevator.
    /// </summary>
    public bool Elevator1;
    public bool Elevator2;
    public bool Elevator3;
    public bool Elevator4;
    /// <summary>
    /// ElevatorB keeps ElevatorSpawnDelay from marking a second side. ElevatorBuildStop limits an
    /// elevator room to a single Elevator instance.
    /// </summary>
    bool ElevatorB;
    bool ElevatorBuildStop;

    /// <summary>
    /// Update retags both objects "BossRoomSpawned" every frame while this room carries that tag.
    /// </summary>
    public GameObject CheckBoss;
    public GameObject CheckBoss1;

    /// <summary>
    /// Ammo boxes are hidden in pairs with their blockade: 1 and 2 with Blockade1, 3 and 4 with
    /// Blockade2, 5 and 6 with Blockade3, 7 and 8 with Blockade4.
    /// </summary>
    public GameObject AmmoBox1;
    public GameObject AmmoBox2;
    public GameObject AmmoBox3;
    public GameObject AmmoBox4;
    public GameObject AmmoBox5;
    public GameObject AmmoBox6;
    public GameObject AmmoBox7;
    public GameObject AmmoBox8;

    /// <summary>
    /// Start may place one HealthObject under one of the three spawn objects. The odds of a pickup
    /// depend on difficulty; the three objects are equally likely.
    /// </summary>
    public GameObject HealthObject;
    public GameObject HealthSpawn1;
    public GameObject HealthSpawn2;
    public GameObject HealthSpawn3;

    /// <summary>
    /// Per-side triggers. In BlockadesRemover, IsTemplate and PossibleTemplate decide whether the
    /// matching blockade is hidden. In ElevatorSpawnDelay, IsTemplate decides which side gets the
    /// elevator.
    /// </summary>
    public BlockadeTrigger BlockadeTrigger1;
    public BlockadeTrigger BlockadeTrigger2;
    public BlockadeTrigger BlockadeTrigger3;
    public BlockadeTrigger BlockadeTrigger4;

    public GameObject Blockade1;
    public GameObject Blockade2;
    public GameObject Blockade3;
    public GameObject Blockade4;

    /// <summary>
    /// In a room not tagged "StartTemplate", exactly one of these is active after Start. The first
    /// is used for difficulties up to 8 or from 17, the second for 9 to 16.
    /// </summary>
    public GameObject DecTemplate1;
    public GameObject DecTemplate2;

    /// <summary>
    /// Decoration prefabs are instantiated as children of the room. The branch that picks one also
    /// sets EnemySpawnsChooser.
    /// </summary>
    public GameObject Decoration1;
    public GameObject Decoration2;
    public GameObject Decoration3;
    public GameObject Decoration4;
    public GameObject Decoration5;
    public GameObject Decoration6;

    /// <summary>
    /// First spawn set. It is used by table 1 and table 3 lineups, and by several boss groups below
    /// difficulty 9 and from 17.
    /// </summary>
    public Transform Spawn11;
    public Transform Spawn21;
    public Transform Spawn31;
    public Transform Spawn41;
    public Transform Spawn51;
    public Transform Spawn61;
    public Transform Spawn71;

    /// <summary>
    /// Second spawn set. It is used only by table 2 lineups and by boss groups for difficulties 9
    /// to 15.
    /// </summary>
    public Transform Spawn12;
    public Transform Spawn22;
    public Transform Spawn32;
    public Transform Spawn42;
    public Transform Spawn52;
    public Transform Spawn62;
    public Transform Spawn72;
    /// <summary>
    /// Holds 1, 2 or 3 to select the lineup table in Start. It stays 0 in start, boss and elevator
    /// rooms, which read no table.
    /// </summary>
    int EnemySpawnsChooser;

    public GameObject Brawler;
    public GameObject Robot;
    public GameObject Eye;
    public GameObject Blaster;
    public GameObject Missle;
    public GameObject HazmatM;
    public GameObject Builder;
    public GameObject SoldierBoss;
    public GameObject RobotBoss;
    public GameObject Pyro;
    /// <summary>
    /// Case label for the lineup switch, drawn per difficulty in Start. It keeps its default 0 when
    /// Difficulty is outside 1 to 20.
    /// </summary>
    int EnemiesCombinationPicker;

    /// <summary>
    /// Twelve extra spawn points. Table 3 lineups and many boss groups place all kinds of enemies
    /// here, not only Missle.
    /// </summary>
    public Transform MissleLauncherSpawn1;
    public Transform MissleLauncherSpawn2;
    public Transform MissleLauncherSpawn3;
    public Transform MissleLauncherSpawn4;
    public Transform MissleLauncherSpawn5;
    public Transform MissleLauncherSpawn6;
    public Transform MissleLauncherSpawn7;
    public Transform MissleLauncherSpawn8;
    public Transform MissleLauncherSpawn9;
    public Transform MissleLauncherSpawn10;
    public Transform MissleLauncherSpawn11;
    public Transform MissleLauncherSpawn12;

    /// <summary>
    /// Each EnemyBuilder found when the room closes receives these before its ForStageManager call.
    /// </summary>
    public Transform target1;
    public Transform target2;
    public Transform target3;
    public Transform target4;
    public Transform target5;
    public Transform target6;
    public Transform target7;

    bool debug;

    /// <summary>
    /// The steps run in a fixed order: decoration sets EnemySpawnsChooser, the difficulty table
    /// sets EnemiesCombinationPicker, and the two together pick the lineup. Reordering these blocks
    /// changes which enemies appear.
    /// </summary>
    void Start()
    {
        Difficulty = PlayerPrefs.GetInt("Difficulty");

        //Decoration Procedure
        if (Difficulty <= 8 || Difficulty >= 17)
        {
            // Rooms tagged "StartTemplate" keep both decoration templates as placed in the scene.
            if (gameObject.tag != "StartTemplate")
            {
                DecTemplate1.SetActive(true);
                DecTemplate2.SetActive(false);
            }            
        }
        else if (Difficulty <= 16 && gameObject.tag != "StartTemplate")
        {
            DecTemplate1.SetActive(false);
            DecTemplate2.SetActive(true);
        }

        // Ordinary rooms (not start, boss or elevator) up to difficulty 8 get a decoration and
        // table 1. Random.Range with ints excludes the upper bound, so whichOne is 1 to 8:
        // Decoration1 for 1 to 3 (3 in 8), Decoration5 for 4 to 7 (4 in 8), Decoration2 for 8 (1
        // in 8).
        if (gameObject.tag != "BossRoomSpawned" && gameObject.tag != "StartTemplate" && gameObject.tag != "ElevatorRoom" && Difficulty <= 8)

        {
            int whichOne = Random.Range(1, 9);
            if (whichOne == 1)
            {
                // Every branch of this chain sets the same table, so only the decoration depends
                // on the roll.
                Instantiate(Decoration1, gameObject.transform);                
                EnemySpawnsChooser = 1;
            }
            else if (whichOne == 2)
            {
                Instantiate(Decoration1, gameObject.transform);
                EnemySpawnsChooser = 1;
            }
            else if (whichOne == 3)
            {
                Instantiate(Decoration1, gameObject.transform);
                EnemySpawnsChooser = 1;
            }
            else if (whichOne == 4)
            {
                Instantiate(Decoration5, gameObject.transform);
                EnemySpawnsChooser = 1;
            }
            else if (whichOne == 5)
            {
                Instantiate(Decoration5, gameObject.transform);
                EnemySpawnsChooser = 1;
            }
            else if (whichOne == 6)
            {
                Instantiate(Decoration5, gameObject.transform);
                EnemySpawnsChooser = 1;
            }
            else if (whichOne == 7)
            {
                Instantiate(Decoration5, gameObject.transform);
                EnemySpawnsChooser = 1;
            }
            else if (whichOne == 8)
            {
                Instantiate(Decoration2, gameObject.transform);
                EnemySpawnsChooser = 1;
            }
        }
        else if (gameObject.tag != "BossRoomSpawned" && gameObject.tag != "StartTemplate" && gameObject.tag != "ElevatorRoom" && Difficulty <= 16)
        {
            // Difficulties 9 to 16. whichOne is 1 to 7: Decoration6 for 1, 2, 3 and 6 (4 in 7),
            // Decoration4 for 4 and 5 (2 in 7), Decoration3 for 7 (1 in 7). Table 2 is used in
            // every case.
            int whichOne = Random.Range(1, 8);

            if (whichOne == 1)
            {
                Instantiate(Decoration6, gameObject.transform);
                EnemySpawnsChooser = 2;
            }
            else if (whichOne == 2)
            {
                Instantiate(Decoration6, gameObject.transform);
                EnemySpawnsChooser = 2;
            }
            else if (whichOne == 3)
            {
                Instantiate(Decoration6, gameObject.transform);
                EnemySpawnsChooser = 2;
            }
            else if (whichOne == 4)
            {
                Instantiate(Decoration4, gameObject.transform);
                EnemySpawnsChooser = 2;
            }
            else if (whichOne == 5)
            {
                Instantiate(Decoration4, gameObject.transform);
                EnemySpawnsChooser = 2;
            }
            else if (whichOne == 6)
            {
                Instantiate(Decoration6, gameObject.transform);
                EnemySpawnsChooser = 2;
            }
            else if (whichOne == 7)
            {
                Instantiate(Decoration3, gameObject.transform);
                EnemySpawnsChooser = 2;
            }
        }
        else if (gameObject.tag != "BossRoomSpawned" && gameObject.tag != "StartTemplate" && gameObject.tag != "ElevatorRoom" && Difficulty >= 17)
        {
            // From difficulty 17, ordinary rooms get no decoration prefab, only table 3.
            EnemySpawnsChooser = 3;
        }
        else if (gameObject.tag == "ElevatorRoom")
        {
            // Elevator rooms always get Decoration1 and leave EnemySpawnsChooser at 0.
            Instantiate(Decoration1, gameObject.transform);
        }

        //EnemyChooser
        if (Difficulty == 1)
        {
            // Each range excludes its upper bound. For example, difficulty 7 draws 3 to 7, so
            // table 1 uses one of cases 3 to 7. Every range stays within the cases its tier's
            // table defines: 0 to 8 for tables 1 and 2, 6 to 10 for table 3.
            EnemiesCombinationPicker = Random.Range(0, 3);
        }
        else if (Difficulty == 2)
        {
            EnemiesCombinationPicker = Random.Range(0, 3);
        }
        else if (Difficulty == 3)
        {
            EnemiesCombinationPicker = Random.Range(0, 4);
        }
        else if (Difficulty == 4)
        {
            EnemiesCombinationPicker = Random.Range(1, 4);
        }
        else if (Difficulty == 5)
        {
            EnemiesCombinationPicker = Random.Range(3, 6);
        }
        else if (Difficulty == 6)
        {
            EnemiesCombinationPicker = Random.Range(3, 7);
        }
        else if (Difficulty == 7)
        {
            EnemiesCombinationPicker = Random.Range(3, 8);
        }
        else if (Difficulty == 8)
        {
            // Difficulty 8 draws 4 to 8, the top five cases of table 1.
            EnemiesCombinationPicker = Random.Range(4, 9);
        }
        else if (Difficulty == 9)
        {
            // Difficulty 9 switches to table 2, so the picker drops back to the low cases 1 to 3.
            EnemiesCombinationPicker = Random.Range(1, 4);
        }
        else if (Difficulty == 10)
        {
            EnemiesCombinationPicker = Random.Range(3, 6);
        }
        else if (Difficulty == 11)
        {
            EnemiesCombinationPicker = Random.Range(2, 6);
        }
        else if (Difficulty == 12)
        {
            EnemiesCombinationPicker = Random.Range(3, 7);
        }
        else if (Difficulty == 13)
        {
            EnemiesCombinationPicker = Random.Range(4, 8);
        }
        else if (Difficulty == 14)
        {
            EnemiesCombinationPicker = Random.Range(4, 8);
        }
        else if (Difficulty == 15)
        {
            EnemiesCombinationPicker = Random.Range(4, 9);
        }
        else if (Difficulty == 16)
        {
            EnemiesCombinationPicker = Random.Range(6, 9);
        }
        else if (Difficulty == 17)
        {
            // Difficulties 17 to 20 all draw 6 to 10, the only cases table 3 defines.
            EnemiesCombinationPicker = Random.Range(6, 11);
        }
        else if (Difficulty == 18)
        {
            EnemiesCombinationPicker = Random.Range(6, 11);
        }
        else if (Difficulty == 19)
        {
            EnemiesCombinationPicker = Random.Range(6, 11);
        }
        else if (Difficulty == 20)
        {
            EnemiesCombinationPicker = Random.Range(6, 11);
        }

         GameObject find;
         // The scene must hold an object tagged "LevelGenerator". If none exists,
         // FindGameObjectWithTag returns null and the GetComponent call throws. Start then stops
         // after decoration, so no enemies spawn and none of the coroutines below start.
         find = GameObject.FindGameObjectWithTag("LevelGenerator");
         LevelGenerator = find.GetComponent<LevelGeneration>();

        // The tag is read here once, so a room retagged after Start keeps the lineup chosen now.
        // Update's tag checks follow the current tag.
        if (gameObject.tag != "StartTemplate" && gameObject.tag != "BossRoomSpawned" && gameObject.tag != "ElevatorRoom")
        {
            //SpawnEnemiesDrop
            if (EnemySpawnsChooser == 1)
            {
                // Each Instantiate parents the enemy to its spawn point. Cases grow from three
                // enemies (cases 0 to 2) to seven (case 8).
                switch(EnemiesCombinationPicker)
                {
                    case 0:
                        {
                            // Case 0 is also what an ordinary room gets when Difficulty is 0 or
                            // negative. The "<= 8" branch selects table 1 and the picker keeps its
                            // default 0, so three Robots spawn.
                            Instantiate(Robot, Spawn11);
                            Instantiate(Robot, Spawn21);
                            Instantiate(Robot, Spawn31);
                            break;
                        }                      
                    case 1:
                        {
                            Instantiate(Blaster, Spawn31);
                            Instantiate(Robot, Spawn21);
                            Instantiate(Robot, Spawn11);
                            break;
                        }                        
                    case 2:
                        {
                            Instantiate(Robot, Spawn31);
                            Instantiate(HazmatM, Spawn21);
                            Instantiate(Robot, Spawn11);
                            break;
                        }                       
                    case 3:
                        {
                            Instantiate(HazmatM, Spawn31);
                            Instantiate(Robot, Spawn21);
                            Instantiate(Robot, Spawn41);
                            Instantiate(Robot, Spawn51);
                            break;
                        }                      
                    case 4:
                        {
                            Instantiate(Blaster, Spawn11);
                            Instantiate(Eye, Spawn31);
                            Instantiate(Blaster, Spawn41);
                            Instantiate(HazmatM, Spawn21);
                            break;
                        }

                    case 5:
                        {
                            Instantiate(HazmatM, Spawn11);
                            Instantiate(HazmatM, Spawn21);
                            Instantiate(Eye, Spawn31);
                            Instantiate(Eye, Spawn41);
                            Instantiate(Eye, Spawn51);
                            break;
                        }

                    case 6:
                        {
                            Instantiate(HazmatM, Spawn11);
                            Instantiate(HazmatM, Spawn21);
                            Instantiate(Robot, Spawn31);
                            Instantiate(Robot, Spawn41);
                            Instantiate(Robot, Spawn51);
                            Instantiate(HazmatM, Spawn61);
                            break;
                        }

                    case 7:
                        {
                            Instantiate(Brawler, Spawn11);
                            Instantiate(HazmatM, Spawn21);
                            Instantiate(HazmatM, Spawn31);
                            Instantiate(Robot, Spawn41);
                            Instantiate(Robot, Spawn51);
                            Instantiate(HazmatM, Spawn61);
                            break;
                        }

                    // The largest table 1 lineup: seven enemies, filling Spawn11 to Spawn71.
                    case 8:
                        {
                            Instantiate(Brawler, Spawn11);
                            Instantiate(HazmatM, Spawn21);
                            Instantiate(HazmatM, Spawn31);
                            Instantiate(Eye, Spawn41);
                            Instantiate(Eye, Spawn51);
                            Instantiate(HazmatM, Spawn61);
                            Instantiate(HazmatM, Spawn71);
                            break;
                        }                       
                }
            }
            else if (EnemySpawnsChooser == 2)
            {
                // Table 2 places its enemies on the second spawn set. Case 2 has three enemies;
                // every other case has four to seven.
                switch (EnemiesCombinationPicker)
                {
                    case 0:
                        {
                            Instantiate(HazmatM, Spawn12);
                            Instantiate(Robot, Spawn42);
                            Instantiate(Robot, Spawn52);
                            Instantiate(Builder, Spawn62);                           
                            break;
                        }                       

                    case 1:
                        {
                            Instantiate(HazmatM, Spawn12);
                            Instantiate(Eye, Spawn32);
                            Instantiate(Builder, Spawn42);
                            Instantiate(Eye, Spawn22);
                            break;
                        }                       

                    case 2:
                        {
                            // Only three enemies: two Brawlers and one HazmatM.
                            Instantiate(Brawler, Spawn32);
                            Instantiate(Brawler, Spawn22);
                            Instantiate(HazmatM, Spawn12);
                            
                            break;
                        }                        

                    case 3:
                        {
                            Instantiate(HazmatM, Spawn32);
                            Instantiate(HazmatM, Spawn22);
                            Instantiate(Robot, Spawn42);
                            Instantiate(Robot, Spawn52);
                            Instantiate(Eye, Spawn72);
                            Instantiate(Eye, Spawn62);
                            break;
                        }

                    case 4:
                        {

                            Instantiate(Brawler, Spawn12);
                            Instantiate(HazmatM, Spawn32);
                            Instantiate(HazmatM, Spawn42);
                            Instantiate(Brawler, Spawn22);
                            Instantiate(Brawler, Spawn52);
                            break;
                        }
                        

                    case 5:
                        {

                            Instantiate(Missle, Spawn12);
                            Instantiate(HazmatM, Spawn22);
                            Instantiate(Eye, Spawn32);
                            Instantiate(Eye, Spawn42);
                            Instantiate(Blaster, Spawn52);
                            Instantiate(Brawler, Spawn62);
                            break;
                        }

                    case 6:
                        {

                            Instantiate(HazmatM, Spawn12);
                            Instantiate(HazmatM, Spawn22);
                            Instantiate(Robot, Spawn32);
                            Instantiate(Robot, Spawn42);
                            Instantiate(Builder, Spawn52);
                            Instantiate(Pyro, Spawn62);
                            Instantiate(Pyro, Spawn72);
                            break;
                        }

                    case 7:
                        {
                            Instantiate(Brawler, Spawn12);
                            Instantiate(HazmatM, Spawn22);
                            Instantiate(HazmatM, Spawn32);
                            Instantiate(Robot, Spawn42);
                            Instantiate(Builder, Spawn52);
                            Instantiate(Pyro, Spawn62);
                            Instantiate(Builder, Spawn72);
                            break;
                        }

                    case 8:
                        {
                            Instantiate(Brawler, Spawn12);
                            Instantiate(HazmatM, Spawn22);
                            Instantiate(HazmatM, Spawn32);
                            Instantiate(Eye, Spawn42);
                            Instantiate(Eye, Spawn52);
                            Instantiate(Pyro, Spawn62);
                            Instantiate(Pyro, Spawn72);
                            break;
                        }                       
                }
            }
            else if (EnemySpawnsChooser == 3)
            {
                // Table 3 uses the first spawn set plus the MissleLauncherSpawn points and defines
                // only cases 6 to 10. Above difficulty 20 the picker keeps 0, so an ordinary room
                // there gets no enemies.
                switch (EnemiesCombinationPicker)
                {
                    case 6:
                        {
                            Instantiate(Eye, Spawn11);
                            Instantiate(Pyro, Spawn21);
                            Instantiate(Eye, Spawn31);
                            Instantiate(Brawler, Spawn41);
                            Instantiate(Robot, Spawn51);
                            Instantiate(Robot, Spawn61);

                            // Ten enemies in total: six on the first set and four Brawlers on
                            // launcher points 1 to 4.
                            Instantiate(Brawler, MissleLauncherSpawn1);
                            Instantiate(Brawler, MissleLauncherSpawn2);
                            Instantiate(Brawler, MissleLauncherSpawn3);
                            Instantiate(Brawler, MissleLauncherSpawn4);                         

                            break;
                        }

                    case 7:
                        {
                            Instantiate(Builder, Spawn11);
                            Instantiate(Builder, Spawn21);
                            Instantiate(Brawler, Spawn31);
                            Instantiate(Brawler, Spawn41);
                            Instantiate(Pyro, Spawn51);
                            Instantiate(Builder, Spawn71);
                            Instantiate(Builder, Spawn61);

                            Instantiate(HazmatM, MissleLauncherSpawn1);
                            Instantiate(HazmatM, MissleLauncherSpawn2);
                            Instantiate(HazmatM, MissleLauncherSpawn3);
                            Instantiate(HazmatM, MissleLauncherSpawn4);
                            Instantiate(HazmatM, MissleLauncherSpawn5);
                            Instantiate(HazmatM, MissleLauncherSpawn6);
                            // This puts a second enemy on MissleLauncherSpawn1, which already
                            // holds a HazmatM in this case. The case totals fourteen.
                            Instantiate(Pyro, MissleLauncherSpawn1);

                            break;
                        }

                    case 8:
                        {
                            // Fourteen enemies: six Robots on the first set, then eight on
                            // launcher points 1 to 8.
                            Instantiate(Robot, Spawn11);                          
                            Instantiate(Robot, Spawn21);
                            Instantiate(Robot, Spawn31);
                            Instantiate(Robot, Spawn41);
                            Instantiate(Robot, Spawn51);
                            Instantiate(Robot, Spawn61);

                            Instantiate(HazmatM, MissleLauncherSpawn1);
                            Instantiate(HazmatM, MissleLauncherSpawn2);
                            Instantiate(HazmatM, MissleLauncherSpawn3);
                            Instantiate(HazmatM, MissleLauncherSpawn4);
                            Instantiate(Eye, MissleLauncherSpawn5);
                            Instantiate(Eye, MissleLauncherSpawn6);
                            Instantiate(Pyro, MissleLauncherSpawn7);
                            Instantiate(Pyro, MissleLauncherSpawn8);

                            break;
                        }

                    case 9:
                        {
                            // The largest lineup: sixteen enemies, four Eyes on every third
                            // launcher point, six HazmatM on the first set, and three Brawlers and
                            // three Pyros on the remaining launcher points.
                            Instantiate(Eye, MissleLauncherSpawn3);
                            Instantiate(Eye, MissleLauncherSpawn6);
                            Instantiate(Eye, MissleLauncherSpawn9);
                            Instantiate(Eye, MissleLauncherSpawn12);

                            Instantiate(HazmatM, Spawn11);
                            Instantiate(HazmatM, Spawn21);
                            Instantiate(HazmatM, Spawn31);
                            Instantiate(HazmatM, Spawn41);
                            Instantiate(HazmatM, Spawn51);
                            Instantiate(HazmatM, Spawn61);

                            Instantiate(Brawler, MissleLauncherSpawn1);
                            Instantiate(Brawler, MissleLauncherSpawn2);
                            Instantiate(Brawler, MissleLauncherSpawn4);

                            Instantiate(Pyro, MissleLauncherSpawn5);
                            Instantiate(Pyro, MissleLauncherSpawn7);
                            Instantiate(Pyro, MissleLauncherSpawn11);

                            break;
                        }

                    case 10:
                        {
                            // Twelve enemies, split evenly between launcher points and the first
                            // spawn set.
                            Instantiate(Blaster, MissleLauncherSpawn1);
                            Instantiate(Blaster, MissleLauncherSpawn3);
                            Instantiate(Blaster, MissleLauncherSpawn5);
                            Instantiate(Eye, MissleLauncherSpawn4);
                            Instantiate(Eye, MissleLauncherSpawn8);
                            Instantiate(Eye, MissleLauncherSpawn11);

                            Instantiate(Pyro, Spawn11);
                            Instantiate(Pyro, Spawn21);
                            Instantiate(Pyro, Spawn31);
                            Instantiate(Brawler, Spawn41);
                            Instantiate(Brawler, Spawn51);
                            Instantiate(Brawler, Spawn61);

                            break;
                        }

                }
            }
        }
        else if (gameObject.tag == "BossRoomSpawned")
        {
            //SpawnBossEnemies

            if (Difficulty == 1)
            {
                // Boss rooms ignore the lineup tables and place a fixed group for each difficulty.
                // Some groups put an enemy directly under the room's own transform. A difficulty
                // outside 1 to 20 spawns nothing here.
                Instantiate(Brawler, gameObject.transform);
            }

            else if (Difficulty == 2)
            {
                Instantiate(Brawler, gameObject.transform);

                // Difficulty 2 adds two Eyes on the first spawn set to the Brawler at the room
                // root.
                Instantiate(Eye, Spawn21);

                Instantiate(Eye, Spawn31);
            }

            else if (Difficulty == 3)
            {
                Instantiate(Brawler, gameObject.transform);

                Instantiate(Eye, Spawn21);

                Instantiate(Eye, Spawn31);

                // Difficulty 3 is the first boss group to use the MissleLauncherSpawn points.
                Instantiate(Missle, MissleLauncherSpawn2);
                Instantiate(Missle, MissleLauncherSpawn5);
                Instantiate(Missle, MissleLauncherSpawn8);
                Instantiate(Missle, MissleLauncherSpawn10);
            }

            else if (Difficulty == 4)
            {
                // Difficulty 4 places nothing at the room root. It fills Spawn11 to Spawn41 and
                // four launcher points instead.
                Instantiate(HazmatM, Spawn11);
                Instantiate(HazmatM, Spawn21);
                Instantiate(HazmatM, Spawn31);
                Instantiate(HazmatM, Spawn41);
                Instantiate(Brawler, MissleLauncherSpawn2);
                Instantiate(Brawler, MissleLauncherSpawn5);
                Instantiate(Missle, MissleLauncherSpawn8);
                Instantiate(Missle, MissleLauncherSpawn10);
            }

            else if (Difficulty == 5)
            {
                // Difficulty 5 has nine enemies: one at the root and eight on launcher points.
                Instantiate(Brawler, gameObject.transform);

                Instantiate(HazmatM, MissleLauncherSpawn2);
                Instantiate(HazmatM, MissleLauncherSpawn5);
                Instantiate(Eye, MissleLauncherSpawn8);
                Instantiate(Eye, MissleLauncherSpawn10);

                Instantiate(Brawler, MissleLauncherSpawn1);
                Instantiate(Missle, MissleLauncherSpawn4);
                Instantiate(Missle, MissleLauncherSpawn7);
                Instantiate(Missle, MissleLauncherSpawn11);
            }

            else if (Difficulty == 6)
            {
                // Difficulty 6 uses only the root and the first spawn set.
                Instantiate(Brawler, gameObject.transform);                
                Instantiate(HazmatM, Spawn11);
                Instantiate(HazmatM, Spawn21);
                Instantiate(Eye, Spawn31);
                Instantiate(Eye, Spawn41);
                Instantiate(Eye, Spawn51);
            }

            else if (Difficulty == 7)
            {
                Instantiate(Brawler, gameObject.transform);
                Instantiate(HazmatM, Spawn11);
                Instantiate(HazmatM, Spawn21);
                Instantiate(HazmatM, Spawn31);
                Instantiate(HazmatM, Spawn41);
                Instantiate(HazmatM, Spawn51);
                Instantiate(Eye, MissleLauncherSpawn2);
                Instantiate(Eye, MissleLauncherSpawn5);
                Instantiate(Missle, MissleLauncherSpawn8);
                Instantiate(Missle, MissleLauncherSpawn10);
            }

            else if (Difficulty == 8)
            {
                // Difficulty 8 has two Pyros on the first set and four Missle on launcher points,
                // and nothing at the root.
                Instantiate(Pyro, Spawn11);
                Instantiate(Pyro, Spawn21);
                Instantiate(Missle, MissleLauncherSpawn2);
                Instantiate(Missle, MissleLauncherSpawn5);
                Instantiate(Missle, MissleLauncherSpawn8);
                Instantiate(Missle, MissleLauncherSpawn10);
            }

            else if (Difficulty == 9)
            {
                // Difficulties 9 to 15 place their groups on the second spawn set, matching the
                // table 2 tier.
                Instantiate(Builder, Spawn12);
                Instantiate(Builder, Spawn22);
                Instantiate(Builder, Spawn32);
                Instantiate(Builder, Spawn42);
            }

            else if (Difficulty == 10)
            {
                Instantiate(Builder, Spawn12);
                Instantiate(Builder, Spawn22);
                Instantiate(Builder, Spawn32);
                Instantiate(Builder, Spawn42);
                Instantiate(Brawler, Spawn52);
                Instantiate(Brawler, Spawn62);
            }
            else if (Difficulty == 11)
            {
                Instantiate(Builder, Spawn12);
                Instantiate(Builder, Spawn22);
                Instantiate(Brawler, Spawn52);
                Instantiate(Brawler, Spawn62);
                Instantiate(HazmatM, Spawn32);
                Instantiate(HazmatM, Spawn42);
                Instantiate(Pyro, MissleLauncherSpawn1);
                Instantiate(Pyro, MissleLauncherSpawn6);
            }
            else if (Difficulty == 12)
            {
                Instantiate(Builder, Spawn12);
                Instantiate(Builder, Spawn22);
                Instantiate(Brawler, Spawn52);
                Instantiate(Brawler, Spawn62);
                Instantiate(HazmatM, Spawn32);
                Instantiate(HazmatM, Spawn42);
                Instantiate(Builder, MissleLauncherSpawn6);
                Instantiate(Builder, MissleLauncherSpawn2);
                Instantiate(Eye, MissleLauncherSpawn4);
                Instantiate(Eye, MissleLauncherSpawn10);
            }
            else if (Difficulty == 13)
            {
                Instantiate(Builder, Spawn12);
                Instantiate(Builder, Spawn22);
                Instantiate(Brawler, Spawn52);
                Instantiate(Brawler, Spawn62);
                Instantiate(HazmatM, Spawn32);
                Instantiate(HazmatM, Spawn42);
                Instantiate(Eye, MissleLauncherSpawn9);
                Instantiate(Eye, MissleLauncherSpawn1);
                Instantiate(Eye, MissleLauncherSpawn7);
                Instantiate(Eye, MissleLauncherSpawn3);
            }
            else if (Difficulty == 14)
            {
                Instantiate(Builder, Spawn12);
                Instantiate(Builder, Spawn22);
                Instantiate(Builder, Spawn52);
                Instantiate(Builder, Spawn62);
                Instantiate(HazmatM, Spawn32);
                Instantiate(HazmatM, Spawn42);
                Instantiate(Eye, MissleLauncherSpawn2);
                Instantiate(Eye, MissleLauncherSpawn1);
                Instantiate(Brawler, Spawn72);
            }
            else if (Difficulty == 15)
            {
                Instantiate(Builder, Spawn12);
                Instantiate(Builder, Spawn22);
                Instantiate(Builder, Spawn52);
                Instantiate(Builder, Spawn62);
                Instantiate(HazmatM, Spawn32);
                Instantiate(HazmatM, Spawn42);
                Instantiate(Eye, MissleLauncherSpawn2);
                Instantiate(Eye, MissleLauncherSpawn1);
                Instantiate(Brawler, MissleLauncherSpawn3);
                Instantiate(Brawler, MissleLauncherSpawn4);
                Instantiate(Pyro, MissleLauncherSpawn6);
                Instantiate(Pyro, MissleLauncherSpawn10);
            }
            else if (Difficulty == 16)
            {
                // SoldierBoss is placed at the room root only for difficulties 16, 18 and 19.
                Instantiate(SoldierBoss, gameObject.transform);

                Instantiate(Missle, MissleLauncherSpawn2);
                Instantiate(Missle, MissleLauncherSpawn5);
                Instantiate(Missle, MissleLauncherSpawn8);
                Instantiate(Missle, MissleLauncherSpawn10);
                Instantiate(Pyro, MissleLauncherSpawn6);
                Instantiate(Pyro, MissleLauncherSpawn1);
            }
            else if (Difficulty == 17)
            {
                // Difficulty 17 has no root enemy. It fills all seven points of the first set plus
                // two launcher points.
                Instantiate(Pyro, Spawn11);
                Instantiate(Pyro, Spawn21);
                Instantiate(Pyro, Spawn31);
                Instantiate(Pyro, Spawn41);

                Instantiate(Brawler, Spawn51);

                Instantiate(Pyro, Spawn61);
                Instantiate(Builder, Spawn71);

                Instantiate(Builder, MissleLauncherSpawn1);
                Instantiate(Brawler, MissleLauncherSpawn2);
            }
            else if (Difficulty == 18)
            {
                Instantiate(Brawler, Spawn11);
                Instantiate(Brawler, Spawn21);
                Instantiate(Brawler, Spawn31);
                Instantiate(Brawler, Spawn41);

                Instantiate(SoldierBoss, gameObject.transform);

                Instantiate(Pyro, Spawn51);
                Instantiate(Pyro, Spawn61);
                Instantiate(Pyro, Spawn71);

                Instantiate(Eye, MissleLauncherSpawn2);
                Instantiate(Eye, MissleLauncherSpawn4);
            }
            else if (Difficulty == 19)
            {
                Instantiate(Brawler, Spawn11);
                Instantiate(Brawler, Spawn21);
                Instantiate(Pyro, Spawn31);
                Instantiate(Pyro, Spawn41);

                Instantiate(SoldierBoss, gameObject.transform);

                Instantiate(Builder, Spawn51);
                Instantiate(Builder, Spawn61);
                Instantiate(Builder, Spawn71);

                Instantiate(Eye, MissleLauncherSpawn2);
                Instantiate(Eye, MissleLauncherSpawn10);
                Instantiate(Eye, MissleLauncherSpawn5);
                Instantiate(Eye, MissleLauncherSpawn11);
            }
            else if (Difficulty == 20)
            {
                // Difficulty 20 places only RobotBoss at the root.
                Instantiate(RobotBoss, gameObject.transform);
            }
        }
        else if (gameObject.tag == "ElevatorRoom")
        {
            // Elevator rooms skip enemy spawning and build their one elevator here at
            // ElevatorSpawn.
            ElevatorBuildStop = true;
            Instantiate(Elevator, ElevatorSpawn);
        }
        // All five coroutines start after spawning and time their delays from here. Enemies are
        // frozen at 1.5 s, blockade passes run at 15, 30, 60 and 75 s, and the elevator side is
        // chosen at 35 s.
        StartCoroutine(EnemyCheckDelay());
        StartCoroutine(BlockadesRemover());
        StartCoroutine(BlockadeRemoverDelayed());
        StartCoroutine(BlockadeRemoverDelayed2());
        StartCoroutine(ElevatorSpawnDelay());
        //Heal Chance

        if (Difficulty <= 4)
        {
            // Random.Range(0, 100) gives 0 to 99, so "chance <= 30" passes on 31 of 100 draws. The
            // three spawn objects are then equally likely.
            int chance = Random.Range(0, 100);
            if (chance <= 30)
            {
                int which = Random.Range(0, 3);

                switch (which)
                {
                    case 0:
                        {
                            Instantiate(HealthObject, HealthSpawn1.transform);
                            break;
                        }

                    case 1:
                        {
                            Instantiate(HealthObject, HealthSpawn2.transform);
                            break;
                        }

                    case 2:
                        {
                            Instantiate(HealthObject, HealthSpawn3.transform);
                            break;
                        }
                }
            }
        }
        else if (Difficulty <= 8)
        {
            // Difficulties 5 to 8: 61 in 100.
            int chance = Random.Range(0, 100);
            if (chance <= 60)
            {
                int which = Random.Range(0, 3);

                switch (which)
                {
                    case 0:
                        {
                            Instantiate(HealthObject, HealthSpawn1.transform);
                            break;
                        }

                    case 1:
                        {
                            Instantiate(HealthObject, HealthSpawn2.transform);
                            break;
                        }

                    case 2:
                        {
                            Instantiate(HealthObject, HealthSpawn3.transform);
                            break;
                        }
                }
            }
        }
        else if (Difficulty <= 12)
        {
            // Difficulties 9 to 12: 51 in 100, lower than the tier before.
            int chance = Random.Range(0, 100);
            if (chance <= 50)
            {
                int which = Random.Range(0, 3);

                switch (which)
                {
                    case 0:
                        {
                            Instantiate(HealthObject, HealthSpawn1.transform);
                            break;
                        }

                    case 1:
                        {
                            Instantiate(HealthObject, HealthSpawn2.transform);
                            break;
                        }

                    case 2:
                        {
                            Instantiate(HealthObject, HealthSpawn3.transform);
                            break;
                        }
                }
            }
        }
        else if (Difficulty <= 16)
        {
            // Difficulties 13 to 16: 61 in 100.
            int chance = Random.Range(0, 100);
            if (chance <= 60)
            {
                int which = Random.Range(0, 3);

                switch (which)
                {
                    case 0:
                        {
                            Instantiate(HealthObject, HealthSpawn1.transform);
                            break;
                        }

                    case 1:
                        {
                            Instantiate(HealthObject, HealthSpawn2.transform);
                            break;
                        }

                    case 2:
                        {
                            Instantiate(HealthObject, HealthSpawn3.transform);
                            break;
                        }
                }
            }
        }
        else if (Difficulty <= 20)
        {
            // Every draw is at most 99, so difficulties 17 to 20 always get a health pickup.
            // Difficulties above 20 match no branch and get none.
            int chance = Random.Range(0, 100);
            if (chance <= 100)
            {
                int which = Random.Range(0, 3);

                switch (which)
                {
                    case 0:
                        {
                            Instantiate(HealthObject, HealthSpawn1.transform);
                            break;
                        }

                    case 1:
                        {
                            Instantiate(HealthObject, HealthSpawn2.transform);
                            break;
                        }

                    case 2:
                        {
                            Instantiate(HealthObject, HealthSpawn3.transform);
                            break;
                        }
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Runs in this order each frame: boss retagging, close detection, gate and collider state,
        // a new Finish check, the one-time enemy wake-up, then elevator building. Both retagged
        // objects follow this room's tag and are never set back.
        if (gameObject.tag == "BossRoomSpawned")
        {
            CheckBoss.tag = "BossRoomSpawned";
            CheckBoss1.tag = "BossRoomSpawned";
        }

        if (gameObject.tag == "ElevatorRoom")
        {
            // Elevator rooms start a new BlockadesRemover every frame. After the first 15 s, a
            // blockade pass completes every frame, each 15 s behind the frame that started it.
            StartCoroutine(BlockadesRemover());
        }

        // Any one of the four triggers closes the room. The Finished check keeps a cleared room
        // from locking again.
        if (Trigger1.Close == true || Trigger2.Close == true || Trigger3.Close == true || Trigger4.Close == true)
        {
            if (Finished == false && debug == false)
            {
                Close = true;
            }
            
        }

        // Gate state is reapplied every frame, not only on change. The gates and stoppers
        // therefore follow Close whatever sets it, including Finish.
        if (Close == true)
        {
            Gate1.SetBool("Close", true);
            Gate2.SetBool("Close", true);
            Gate3.SetBool("Close", true);
            Gate4.SetBool("Close", true);

            if (played == false)
            {
                // The slam sound plays 0.15 s after the gates are told to close.
                StartCoroutine(audioDelay());
                played = true;
            }
                        
            // The stoppers are enabled in the same frame the gates are told to close, so the
            // passages are blocked at once, whatever state the gate animation is in.
            wallStopper1.enabled = true;
            wallStopper2.enabled = true;
            wallStopper3.enabled = true;
            wallStopper4.enabled = true;

            
        }

        // Before any trigger fires, this branch holds the gates open and the stoppers off.
        if (Close == false)
        {
            Gate1.SetBool("Close", false);
            Gate2.SetBool("Close", false);
            Gate3.SetBool("Close", false);
            Gate4.SetBool("Close", false);

            

            wallStopper1.enabled = false;
            wallStopper2.enabled = false;
            wallStopper3.enabled = false;
            wallStopper4.enabled = false;
        }
        // A new Finish coroutine starts every frame, and each checks the enemy slots 2 s after its
        // own start. A cleared room therefore reopens about 2 s after its last tracked slot
        // empties.
        StartCoroutine(Finish());

        // Runs once, on the first frame the room is closed, and undoes what EnemyCheckDelay froze.
        if (Close == true && Done == true)
        {
            Done = false;

            // Enemy kinds are told apart by the exact x value of localScale: 2 Brawler, 0.6
            // RobotEnemy, 1.5 EyeEnemy, 1 EnemyScript, 1.99 EnemyMissle, 3 BossSoldier, 1.05
            // HazmatMelee, 0.75 EnemyBuilder, 1.01 RobotBossHead, 1.55 LastBoss. The test is exact
            // float equality, so an enemy whose scale differs slightly matches no branch and is
            // not woken.
            for(i = 0; i < 30; i++)
            {
                // Empty slots are skipped, so the array does not need to be full.
                if (StageEnemies.Enemies[i] != null && debug == false)
                {
                    if (StageEnemies.Enemies[i].transform.localScale.x == 2)
                    {
                        var Brawler = StageEnemies.Enemies[i].GetComponent<Brawler>();
                        var agent = StageEnemies.Enemies[i].GetComponent<UnityEngine.AI.NavMeshAgent>();

                        // For Brawler and RobotEnemy, the nav agent and script are both re-enabled
                        // and the animator gets its "Start" bool before ForStageManager is called.
                        agent.enabled = true;
                        Brawler.enabled = true;

                        Brawler.Anim.SetBool("Start", true);

                        Brawler.ForStageManager();
                    }
                    else if (StageEnemies.Enemies[i].transform.localScale.x == 0.6f)
                    {
                        var RobotEnemy = StageEnemies.Enemies[i].GetComponent<RobotEnemy>();
                        var agent = StageEnemies.Enemies[i].GetComponent<UnityEngine.AI.NavMeshAgent>();

                        agent.enabled = true;
                        RobotEnemy.enabled = true;

                        RobotEnemy.Anim.SetBool("Start", true);

                        RobotEnemy.ForStageManager();
                    }
                    else if (StageEnemies.Enemies[i].transform.localScale.x == 1.5f)
                    {
                        var Eye = StageEnemies.Enemies[i].GetComponent<EyeEnemy>();
                        var agent = StageEnemies.Enemies[i].GetComponent<UnityEngine.AI.NavMeshAgent>();

                        agent.enabled = true;
                        Eye.enabled = true;

                        // EyeEnemy gets no animator "Start" bool, unlike Brawler and RobotEnemy.
                        Eye.ForStageManager();

                    }
                    else if (StageEnemies.Enemies[i].transform.localScale.x == 1)
                    {
                        var Chaser = StageEnemies.Enemies[i].GetComponent<EnemyScript>();
                        var agent = StageEnemies.Enemies[i].GetComponent<UnityEngine.AI.NavMeshAgent>();

                        // For EnemyScript the nav agent is enabled only after ForStageManager. In
                        // the Brawler, RobotEnemy and EyeEnemy branches it is enabled first.
                        Chaser.enabled = true;
                        Chaser.ForStageManager();
                        agent.enabled = true;

                    }
                    else if (StageEnemies.Enemies[i].transform.localScale.x == 1.99f)
                    {
                        // From this branch on, no nav agent is touched: only the script is enabled
                        // before ForStageManager.
                        var Missle = StageEnemies.Enemies[i].GetComponent<EnemyMissle>();

                        Missle.enabled = true;

                        Missle.ForStageManager();

                    }
                    else if (StageEnemies.Enemies[i].transform.localScale.x == 3f)
                    {
                        var BossSoldier = StageEnemies.Enemies[i].GetComponent<BossSoldier>();

                        BossSoldier.enabled = true;

                        BossSoldier.ForStageManager();

                    }
                    else if (StageEnemies.Enemies[i].transform.localScale.x == 1.05f)
                    {
                        var HazmatMelee = StageEnemies.Enemies[i].GetComponent<HazmatMelee>();

                        HazmatMelee.enabled = true;

                        HazmatMelee.ForStageManager();

                    }
                    else if (StageEnemies.Enemies[i].transform.localScale.x == 0.75f)
                    {
                        var EnemyBuilder = StageEnemies.Enemies[i].GetComponent<EnemyBuilder>();

                        EnemyBuilder.enabled = true;

                        // The builder receives the seven targets before ForStageManager, so they
                        // are set when that call runs.
                        EnemyBuilder.target1 = target1;
                        EnemyBuilder.target2 = target2;
                        EnemyBuilder.target3 = target3;
                        EnemyBuilder.target4 = target4;
                        EnemyBuilder.target5 = target5;
                        EnemyBuilder.target6 = target6;
                        EnemyBuilder.target7 = target7;

                        EnemyBuilder.ForStageManager();

                    }
                    else if (StageEnemies.Enemies[i].transform.localScale.x == 1.01f)
                    {
                        var RobotBossHead = StageEnemies.Enemies[i].GetComponent<RobotBossHead>();

                        RobotBossHead.enabled = true;

                        RobotBossHead.ForStageManager();

                    }
                    else if (StageEnemies.Enemies[i].transform.localScale.x == 1.55f)
                    {
                        var LastBoss = StageEnemies.Enemies[i].GetComponent<LastBoss>();

                        LastBoss.enabled = true;

                        LastBoss.ForStageManager();

                    }
                }
            }
        }
        // ElevatorBuildStop limits this Update path to one elevator instance per room, and keeps it
        // from adding a second one where Start built it.
        if (gameObject.tag == "ElevatorRoom" && ElevatorBuildStop == false)
        {
            ElevatorBuildStop = true;
            Instantiate(Elevator, ElevatorSpawn);
        }
        
    }

    /// <summary>
    /// Delays the slam sound started by Update.
    /// </summary>
    IEnumerator audioDelay()
    {
        yield return new WaitForSeconds(0.15f);
        DoorSlam.Play();
    }

    /// <summary>
    /// Freezes each recognised enemy 1.5 s after Start. It disables the enemy's script and, for the
    /// four kinds that use one, its nav agent; Update reverses this when the room closes. Check is
    /// set before the loop, so Finish can clear the room from this moment.
    /// </summary>
    IEnumerator EnemyCheckDelay()
    {
        yield return new WaitForSeconds(1.5f);
        Check = true;
        for (i = 0; i < 30; i++)
        {
            if (StageEnemies.Enemies[i] != null)
            {
                // Uses the same scale-to-kind mapping as Update. A kind added there needs a
                // matching branch here, or that kind is never frozen.
                if (StageEnemies.Enemies[i].transform.localScale.x == 2)
                {
                    var Brawler = StageEnemies.Enemies[i].GetComponent<Brawler>();
                    var agent = StageEnemies.Enemies[i].GetComponent<UnityEngine.AI.NavMeshAgent>();

                    Brawler.enabled = false;
                    agent.enabled = false;
                }
                else if (StageEnemies.Enemies[i].transform.localScale.x == 0.6f)
                {
                    var RobotEnemy = StageEnemies.Enemies[i].GetComponent<RobotEnemy>();
                    var agent = StageEnemies.Enemies[i].GetComponent<UnityEngine.AI.NavMeshAgent>();

                    agent.enabled = false;
                    RobotEnemy.enabled = false;
                }
                else if (StageEnemies.Enemies[i].transform.localScale.x == 1.5f)
                {
                    var Eye = StageEnemies.Enemies[i].GetComponent<EyeEnemy>();
                    var agent = StageEnemies.Enemies[i].GetComponent<UnityEngine.AI.NavMeshAgent>();

                    agent.enabled = false;
                    Eye.enabled = false;
                }
                else if (StageEnemies.Enemies[i].transform.localScale.x == 1)
                {
                    var Chaser = StageEnemies.Enemies[i].GetComponent<EnemyScript>();
                    var agent = StageEnemies.Enemies[i].GetComponent<UnityEngine.AI.NavMeshAgent>();

                    Chaser.enabled = false;
                    agent.enabled = false;
                }
                else if (StageEnemies.Enemies[i].transform.localScale.x == 1.99f)
                {
                    // Missle, BossSoldier, HazmatMelee, EnemyBuilder, RobotBossHead and LastBoss
                    // have only their script disabled, matching the script-only wake-up in Update.
                    var Missle = StageEnemies.Enemies[i].GetComponent<EnemyMissle>();

                    Missle.enabled = false;
                }
                else if (StageEnemies.Enemies[i].transform.localScale.x == 3)
                {
                    var BossSoldier = StageEnemies.Enemies[i].GetComponent<BossSoldier>();

                    BossSoldier.enabled = false;
                }
                else if (StageEnemies.Enemies[i].transform.localScale.x == 1.05f)
                {
                    var HazmatMelee = StageEnemies.Enemies[i].GetComponent<HazmatMelee>();

                    HazmatMelee.enabled = false;
                }
                else if (StageEnemies.Enemies[i].transform.localScale.x == 0.75f)
                {
                    var EnemyBuilder = StageEnemies.Enemies[i].GetComponent<EnemyBuilder>();

                    EnemyBuilder.enabled = false;
                }
                else if (StageEnemies.Enemies[i].transform.localScale.x == 1.01f)
                {
                    var RobotBossHead = StageEnemies.Enemies[i].GetComponent<RobotBossHead>();

                    RobotBossHead.enabled = false;
                }
                else if (StageEnemies.Enemies[i].transform.localScale.x == 1.55f)
                {
                    var LastBoss = StageEnemies.Enemies[i].GetComponent<LastBoss>();

                    LastBoss.enabled = false;
                }
            }
        }
    }

    /// <summary>
    /// One pass, 15 s after it starts, that hides each qualifying side's blockade and its two ammo
    /// boxes. It only deactivates objects, so repeated passes from the other coroutines and from
    /// Update reapply the result for sides already handled and pick up sides whose trigger state
    /// changed since.
    /// </summary>
    IEnumerator BlockadesRemover()
    {
        yield return new WaitForSeconds(15);
        // Ordinary and boss rooms decide each side by the IsTemplate flag on its trigger.
        if (gameObject.tag != "ElevatorRoom")
        {
            if (BlockadeTrigger1.IsTemplate == true)
            {
                Blockade1.SetActive(false);
                AmmoBox1.SetActive(false);
                AmmoBox2.SetActive(false);
            }

            if (BlockadeTrigger2.IsTemplate == true)
            {
                Blockade2.SetActive(false);
                AmmoBox3.SetActive(false);
                AmmoBox4.SetActive(false);
            }

            if (BlockadeTrigger3.IsTemplate == true)
            {
                Blockade3.SetActive(false);
                AmmoBox5.SetActive(false);
                AmmoBox6.SetActive(false);
            }

            if (BlockadeTrigger4.IsTemplate == true)
            {
                Blockade4.SetActive(false);
                AmmoBox7.SetActive(false);
                AmmoBox8.SetActive(false);
            }
        }
        else
        {
            // Elevator rooms open a side only when its trigger's PossibleTemplate exists and is
            // tagged "BossRoomSpawned". The null test comes first, so an empty reference skips the
            // side.
            if (BlockadeTrigger1.PossibleTemplate != null && BlockadeTrigger1.PossibleTemplate.tag == "BossRoomSpawned")
            {
                Blockade1.SetActive(false);
                AmmoBox1.SetActive(false);
                AmmoBox2.SetActive(false);
            }

            if (BlockadeTrigger2.PossibleTemplate != null && BlockadeTrigger2.PossibleTemplate.tag == "BossRoomSpawned")
            {
                Blockade2.SetActive(false);
                AmmoBox3.SetActive(false);
                AmmoBox4.SetActive(false);
            }

            if (BlockadeTrigger3.PossibleTemplate != null && BlockadeTrigger3.PossibleTemplate.tag == "BossRoomSpawned")
            {
                Blockade3.SetActive(false);
                AmmoBox5.SetActive(false);
                AmmoBox6.SetActive(false);
            }

            if (BlockadeTrigger4.PossibleTemplate != null && BlockadeTrigger4.PossibleTemplate.tag == "BossRoomSpawned")
            {
                Blockade4.SetActive(false);
                AmmoBox7.SetActive(false);
                AmmoBox8.SetActive(false);
            }
        }    


    }

    /// <summary>
    /// Starts two more passes, at 15 s and 60 s after Start; each completes 15 s later, at 30 s and
    /// 75 s.
    /// </summary>
    IEnumerator BlockadeRemoverDelayed()
    {
        yield return new WaitForSeconds(15);
        
        StartCoroutine(BlockadesRemover());
        yield return new WaitForSeconds(45);
        if (gameObject.tag == "BossRoomSpawned")
        {
            // Logs only in boss rooms, at the 60 s mark.
            Debug.Log("REMOVE");
        }
        StartCoroutine(BlockadesRemover());
    }

    /// <summary>
    /// Adds a pass that starts at 45 s and completes at 60 s.
    /// </summary>
    IEnumerator BlockadeRemoverDelayed2()
    {
        yield return new WaitForSeconds(45);

        StartCoroutine(BlockadesRemover());
    }

    /// <summary>
    /// Ends the room when slots 0 to 20 are all empty and EnemyCheckDelay has set Check. Unity's ==
    /// reports destroyed objects as null, so destroyed enemies count as gone. It only sets Close to
    /// false and Finished to true; Update then opens the gates and stops the triggers from closing
    /// them again.
    /// </summary>
    IEnumerator Finish()
    {
        yield return new WaitForSeconds(2);

        // Slots 21 to 29 are not tested here, though the freeze and wake-up loops read them.
        if (StageEnemies.Enemies[0] == null && StageEnemies.Enemies[1] == null && StageEnemies.Enemies[2] == null && StageEnemies.Enemies[3] == null && StageEnemies.Enemies[4] == null && StageEnemies.Enemies[5] == null && StageEnemies.Enemies[6] == null && StageEnemies.Enemies[7] == null && StageEnemies.Enemies[8] == null && StageEnemies.Enemies[9] == null && StageEnemies.Enemies[10] == null && StageEnemies.Enemies[11] == null && StageEnemies.Enemies[12] == null && StageEnemies.Enemies[13] == null && StageEnemies.Enemies[14] == null && StageEnemies.Enemies[15] == null && StageEnemies.Enemies[16] == null && StageEnemies.Enemies[17] == null && StageEnemies.Enemies[18] == null && StageEnemies.Enemies[19] == null && StageEnemies.Enemies[20] == null && Check == true)
        {
            Close = false;
            Finished = true;
        }
    }

    /// <summary>
    /// 35 s after Start, a boss room marks the first side, in order 1 to 4, whose BlockadeTrigger
    /// has IsTemplate false. For example, if sides 1 and 2 are templates and side 3 is not, only
    /// Elevator3 is set. If all four are templates, no flag is set.
    /// </summary>
    IEnumerator ElevatorSpawnDelay()
    {
        yield return new WaitForSeconds(35);

        if (gameObject.tag == "BossRoomSpawned")
        {
            if (BlockadeTrigger1.IsTemplate == false)
            {
                Elevator1 = true;
                ElevatorB = true;
            }
            else if (BlockadeTrigger2.IsTemplate == false && ElevatorB == false)
            {
                Elevator2 = true;
                ElevatorB = true;
            }
            else if (BlockadeTrigger3.IsTemplate == false && ElevatorB == false)
            {
                Elevator3 = true;
                ElevatorB = true;
            }
            else if (BlockadeTrigger4.IsTemplate == false && ElevatorB == false)
            {
                Elevator4 = true;
                ElevatorB = true;
            }
        }

    }





}
