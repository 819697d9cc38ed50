/*
 * A connection slot used by procedural level generation. It finds LevelGeneration by tag and sets
 * a room cap from the saved Difficulty. Overlapping template triggers block the slot, checker
 * triggers make it eligible, and special triggers request a boss or elevator room. While the
 * shared RoomCounter is below the cap, Update keeps running SpawnDelay, and each attempt has a 9%
 * chance of placing one extra room. LevelGenerator.RoomCounter and AlreadySpawnedBossRoom are
 * shared by every slot, so only one boss room is spawned across all of them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EmptySpace : MonoBehaviour
{
    public bool Disabled;
    public bool Possible;
    public GameObject Template;
    public int RoomCount;
    LevelGeneration LevelGenerator;
    public bool SpawnBossRoom;
    public bool BossSpawnDone;
    public bool SpawnElevatorRoom;
    public bool ElevatorRoomDone;
    public int Difficulty;
    public int RoomsAllowed;

    private bool SpawnedTemplate;
    public bool StartSpawn = true;
    void Start()
    {
        GameObject Gen = GameObject.FindGameObjectWithTag("LevelGenerator");
        LevelGenerator = Gen.GetComponent<LevelGeneration>();
        // PlayerPrefs.GetInt returns 0 when the key is missing. Zero and any value outside 1 to 20
        // leave RoomsAllowed at 0, so no extra rooms spawn.
        Difficulty = PlayerPrefs.GetInt("Difficulty");


        // Cap by difficulty: 1–6 give 6, 7–8 give 7, 9–10 give 8, 11–16 give 9, and 17–20 give 6.
        if (Difficulty == 1)
        {
            RoomsAllowed = 6;
        }
        if (Difficulty == 2)
        {
            RoomsAllowed = 6;
        }
        if (Difficulty == 3)
        {
            RoomsAllowed = 6;
        }
        if (Difficulty == 4)
        {
            RoomsAllowed = 6;
        }
        if (Difficulty == 5)
        {
            RoomsAllowed = 6;
        }
        if (Difficulty == 6)
        {
            RoomsAllowed = 6;
        }
        if (Difficulty == 7)
        {
            RoomsAllowed = 7;
        }

        if (Difficulty == 8)
        {
            RoomsAllowed = 7;
        }

        if (Difficulty == 9)
        {
            RoomsAllowed = 8;
        }

        if (Difficulty == 10)
        {
            RoomsAllowed = 8;
        }

        if (Difficulty == 11)
        {
            RoomsAllowed = 9;
        }

        if (Difficulty == 12)
        {
            RoomsAllowed = 9;
        }

        if (Difficulty == 13)
        {
            RoomsAllowed = 9;
        }

        if (Difficulty == 14)
        {
            RoomsAllowed = 9;
        }

        if (Difficulty == 15)
        {
            RoomsAllowed = 9;
        }

        if (Difficulty == 16)
        {
            RoomsAllowed = 9;
        }

        if (Difficulty == 17)
        {
            RoomsAllowed = 6;
        }

        if (Difficulty == 18)
        {
            RoomsAllowed = 6;
        }

        if (Difficulty == 19)
        {
            RoomsAllowed = 6;
        }

        if (Difficulty == 20)
        {
            RoomsAllowed = 6;
        }
        
    }
    void Update()
    {
        // The boss and elevator branches only run in frames where this branch does not, which
        // means while a SpawnDelay is pending or once the counter has reached the cap.
        if (StartSpawn == true && LevelGenerator.RoomCounter < RoomsAllowed)
        {
            StartSpawn = false;
            StartCoroutine(SpawnDelay());
        }
        else if (SpawnBossRoom == true && BossSpawnDone == false && LevelGenerator.AlreadySpawnedBossRoom == false)
        {
            LevelGenerator.AlreadySpawnedBossRoom = true;
            BossSpawnDone = true;
            // The boss room is tagged BossRoomSpawned, which BlockadeTrigger also recognizes.
            Instantiate(Template, gameObject.transform).tag = "BossRoomSpawned";
        }
        else if (SpawnElevatorRoom == true && ElevatorRoomDone == false)
        {
            // The elevator flag is kept per slot, so each triggered slot can spawn one elevator
            // room.
            ElevatorRoomDone = true;
            Instantiate(Template, gameObject.transform).tag = "ElevatorRoom";
        }
    }
    /// <summary>
    /// Checks run in order, so a tag matches only one branch. A boss trigger both requests the boss
    /// room and blocks this slot from extra rooms.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Template")
        {          
            Disabled = true;
        }
        else if (other.tag == "TemplateChecker")
        {
            Possible = true;
        }
        else if (other.tag == "BossRoomTrigger")
        {
            SpawnBossRoom = true; 
            Disabled = true;
        }
        else if (other.tag == "ElevatorRoomTrigger")
        {
            SpawnElevatorRoom = true;
        }
    }
    IEnumerator SpawnDelay()
    {
        // When the slot is blocked, not yet eligible or over its cap, the wait is skipped and
        // StartSpawn is re-armed at once, so Update retries on the next frame.
        if(Disabled == false && Possible == true && RoomCount < RoomsAllowed)
        {
            yield return new WaitForSeconds(0.65f);
            // The integer Random.Range(0, 100) gives 0–99, and only 91–99 pass, a 9% chance. Each
            // slot places at most one extra room, and none once a boss room exists.
            if (Random.Range(0, 100) > 90 && SpawnedTemplate == false && LevelGenerator.AlreadySpawnedBossRoom == false)
            {
                Instantiate(Template, gameObject.transform).tag = "ExtraRooms";
                SpawnedTemplate = true;
                LevelGenerator.RoomCounter++;
            }    
        }
        // Re-arming here lets Update start the next attempt, so the slot keeps trying until the
        // shared counter reaches the cap.
        StartSpawn = true;
    }
}
