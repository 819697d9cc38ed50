/*
 * Builds a small random layout of rooms on a 100-unit grid when the scene starts, then later picks
 * where the boss and the elevators appear. Start places a copy of the Template prefab one cell
 * from the origin in a random direction. It may add side rooms beside that first room, then adds
 * one or two rooms two cells out, tagged SecondTemplate, and counts each room in RoomCounter.
 * Start launches two coroutines first: after 30 seconds CheckDelay finds the object tagged
 * ExtraRooms farthest from StartPos and switches on one boss trigger in its StageManager. After 80
 * seconds Elevator switches on the elevator triggers flagged by the StageManager on the object
 * tagged BossRoomSpawned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Unity calls Start once on this component, and both coroutines run on it, so deactivating or
/// destroying its GameObject before the 30 or 80 second delays end stops them and the boss or
/// elevator triggers are never switched on.
/// </summary>
public class LevelGeneration : MonoBehaviour
{
    //RandomRoomPlacement
    public GameObject Template;
    /// <summary>
    /// Direction of the first room, drawn in Start from 1 to 4: 1 is +z, 2 is -z, 3 is +x and 4 is
    /// -x. It is public, so the Inspector shows the drawn value, but any value entered there is
    /// overwritten before use.
    /// </summary>
    public int RandomNumber;

    /// <summary>
    /// Each of these four holds the first room only for its own direction case, so in a run exactly
    /// one of them is set and the other three stay null.
    /// </summary>
    private GameObject Template1Case1;
    private GameObject Template1Case2;
    private GameObject Template1Case3;
    private GameObject Template1Case4;

    /// <summary>
    /// Side layout, drawn from 1 to 4: 1 adds only the Left room, 2 only the Right room, 3 both and
    /// 4 neither. This choice also decides how many second-row options exist.
    /// </summary>
    public int RandomNumberSidesTemplate1;
    /// <summary>
    /// Side rooms beside the first room; whichever the side choice leaves out stays null. For +z
    /// and -z, Left sits at x -100 and Right at x +100. For +x, Left is at z +100 and Right at z
    /// -100, and for -x, Left is at z -100 and Right at z +100.
    /// </summary>
    private GameObject SideTemplate1Right;
    private GameObject SideTemplate1Left;

    /// <summary>
    /// Second-row choice. Its range follows the side layout: 1 to 4 after one side room, 1 to 6
    /// after both and 1 to 3 with no side room. Each value maps to a fixed set of one or two cells
    /// two steps from the origin.
    /// </summary>
    public int RandomNumberTemplate2;

    /// <summary>
    /// Raised once for each room Start instantiates, so a run adds between 2 and 5: the first room,
    /// 0 to 2 side rooms and 1 or 2 second-row rooms. Nothing shown resets it, so any value entered
    /// in the Inspector is the base it counts from.
    /// </summary>
    public int RoomCounter;

    /// <summary>
    /// Reference point for CheckDelay's distance measure; its position is read once for each tagged
    /// room, so it must be assigned before the 30 second delay ends.
    /// </summary>
    public Transform StartPos;
    /// <summary>
    /// Given 440 slots in Start, but CheckDelay replaces the whole array with the one
    /// FindGameObjectsWithTag returns. From then on its length is the number of tagged rooms found,
    /// not 440.
    /// </summary>
    public GameObject[] ExtraRooms;

    /// <summary>
    /// Keeps the 440 slots from Start. CheckDelay writes slot i for room i, so it can hold at most
    /// 440 distances. Slots at index n and above keep their default of zero.
    /// </summary>
    public float[] RoomDistance;

    /// <summary>
    /// Index and distance of the farthest tagged room, both filled by the second loop in
    /// CheckDelay.
    /// </summary>
    public int MaxI = 0;
    public float Max = 0f;
    /// <summary>
    /// Loop index and tagged-room count used by CheckDelay. As public fields they keep their last
    /// values, so the Inspector shows n and the final i after the search.
    /// </summary>
    public int i = 0;
    public int n = 0;

    public Transform SpawnPos;

    /// <summary>
    /// Set once CheckDelay switches on a boss trigger; the checks on it stop any later branch from
    /// switching on a second one.
    /// </summary>
    bool Boss = false;

    public GameObject BossRoom;

    /// <summary>
    /// Raised by the first EmptySpace socket that spawns the boss room; from then on no socket
    /// spawns another room.
    /// </summary>
    public bool AlreadySpawnedBossRoom = false;
    /// <summary>
    /// Sets up the arrays, starts both timers, then places every room within this one call. Three
    /// nested random draws choose the direction, the side layout and the second row, and each room
    /// is a copy of Template with identity rotation. Example: RandomNumber 1, side layout 3 and
    /// second row 3 place rooms at (0,0,100), (-100,0,100), (100,0,100), (-100,0,200) and
    /// (100,0,200), adding 5 to RoomCounter.
    /// </summary>
    void Start()
    {
        // These arrays matter only until CheckDelay runs. ExtraRooms is then replaced, while
        // RoomDistance keeps these 440 slots, which limits how many tagged rooms CheckDelay can
        // measure.
        ExtraRooms = new GameObject[440];
        RoomDistance = new float[440];

        // StartCoroutine runs each coroutine up to its first yield at once, so both delays are
        // measured from this point, before any room below has been placed.
        StartCoroutine(CheckDelay());
        StartCoroutine(Elevator());

        // Random.Range with int arguments leaves out the upper bound, so this yields 1, 2, 3 or 4,
        // one value per direction.
        RandomNumber = Random.Range(1, 5);
        switch (RandomNumber)
        {
            // Direction +z. The first room is at (0,0,100), side rooms sit on the same row at x
            // -100 and x +100, and the second row lies at z 200.
            case 1:
                Template1Case1 = Instantiate(Template, new Vector3(0f, 0f, 100f), Quaternion.identity);
                RoomCounter++;
                // The draw covers 1 to 4, matching the four side layouts: Left only, Right only,
                // both, or none.
                RandomNumberSidesTemplate1 = Random.Range(1, 5);
                switch (RandomNumberSidesTemplate1)
                {
                    case 1:
                        SideTemplate1Left = Instantiate(Template, new Vector3(-100, 0f, 100f), Quaternion.identity);
                        RoomCounter++;
                        // With only the Left room, options 1 and 2 place an adjacent pair at z 200
                        // (x -100 and 0, or x 0 and 100). Options 3 and 4 place a single room at x
                        // -100 or at x 0.
                        RandomNumberTemplate2 = Random.Range(1, 5);
                        switch (RandomNumberTemplate2)
                        {
                            case 1:
                                GameObject NewTemplate2CaseSS = Instantiate(Template, new Vector3(-100, 0f, 200), Quaternion.identity);
                                // Only second-row rooms get this tag; the first and side rooms
                                // keep whatever tag Template carries. Unity throws when a tag is
                                // not defined in the project's tag list, so SecondTemplate must
                                // exist there.
                                NewTemplate2CaseSS.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSF = Instantiate(Template, new Vector3(0f, 0f, 200), Quaternion.identity);
                                NewTemplate2CaseSF.tag = ("SecondTemplate");
                                // Two rooms were placed by this option, so the counter moves by 2
                                // rather than 1.
                                RoomCounter += 2;
                                break;
                            case 2:
                                GameObject NewTemplate2CaseSS1 = Instantiate(Template, new Vector3(0f, 0f, 200), Quaternion.identity);
                                NewTemplate2CaseSS1.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSF1 = Instantiate(Template, new Vector3(100f, 0f, 200), Quaternion.identity);
                                NewTemplate2CaseSF1.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 3:
                                GameObject NewTemplate2CaseSS2 = Instantiate(Template, new Vector3(-100, 0f, 200), Quaternion.identity);
                                NewTemplate2CaseSS2.tag = ("SecondTemplate");
                                RoomCounter++;
                                break;
                            case 4:
                                GameObject NewTemplate2CaseSS3 = Instantiate(Template, new Vector3(0f, 0f, 200), Quaternion.identity);
                                NewTemplate2CaseSS3.tag = ("SecondTemplate");
                                RoomCounter++;
                                break;

                        }
                        break;
                    // Right room only. The pairs match the Left-only case, but the single-room
                    // options are x 0 (option 3) and x +100 (option 4).
                    case 2:
                        SideTemplate1Right = Instantiate(Template, new Vector3(100f, 0f, 100f), Quaternion.identity);
                        RoomCounter++;
                        RandomNumberTemplate2 = Random.Range(1, 5);
                        switch (RandomNumberTemplate2)
                        {
                            case 1:
                                GameObject NewTemplate2CaseSS = Instantiate(Template, new Vector3(-100, 0f, 200), Quaternion.identity);
                                NewTemplate2CaseSS.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSF = Instantiate(Template, new Vector3(0f, 0f, 200), Quaternion.identity);
                                NewTemplate2CaseSF.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 2:
                                GameObject NewTemplate2CaseSS1 = Instantiate(Template, new Vector3(0f, 0f, 200), Quaternion.identity);
                                NewTemplate2CaseSS1.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSF1 = Instantiate(Template, new Vector3(100f, 0f, 200), Quaternion.identity);
                                NewTemplate2CaseSF1.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 3:
                                GameObject NewTemplate2CaseSS2 = Instantiate(Template, new Vector3(0f, 0f, 200), Quaternion.identity);
                                NewTemplate2CaseSS2.tag = ("SecondTemplate");
                                RoomCounter++;
                                break;
                            case 4:
                                GameObject NewTemplate2CaseSS3 = Instantiate(Template, new Vector3(100f, 0f, 200), Quaternion.identity);
                                NewTemplate2CaseSS3.tag = ("SecondTemplate");
                                RoomCounter++;
                                break;
                        }
                        break;
                    // Both side rooms, so two are counted together. The second row then has six
                    // options: the pairs (x -100, 0), (x 0, 100) and (x -100, 100), or one room at
                    // x -100, 0 or 100.
                    case 3:
                        SideTemplate1Left = Instantiate(Template, new Vector3(-100, 0f, 100f), Quaternion.identity);
                        SideTemplate1Right = Instantiate(Template, new Vector3(100, 0f, 100), Quaternion.identity);
                        RoomCounter += 2;

                        // An upper bound of 7 yields 1 to 6, one value per second-row option
                        // below.
                        RandomNumberTemplate2 = Random.Range(1, 7);
                        switch (RandomNumberTemplate2)
                        {
                            case 1:
                                GameObject NewTemplate2CaseSS = Instantiate(Template, new Vector3(-100, 0f, 200), Quaternion.identity);
                                NewTemplate2CaseSS.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSF = Instantiate(Template, new Vector3(0f, 0f, 200), Quaternion.identity);
                                NewTemplate2CaseSF.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 2:
                                GameObject NewTemplate2CaseSS1 = Instantiate(Template, new Vector3(0f, 0f, 200), Quaternion.identity);
                                NewTemplate2CaseSS1.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSF1 = Instantiate(Template, new Vector3(100f, 0f, 200), Quaternion.identity);
                                NewTemplate2CaseSF1.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 3:
                                // This pair skips x 0, leaving the middle cell at z 200 empty
                                // while both outer cells are filled.
                                GameObject NewTemplate2CaseSS2 = Instantiate(Template, new Vector3(-100, 0f, 200), Quaternion.identity);
                                NewTemplate2CaseSS2.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSS3 = Instantiate(Template, new Vector3(100, 0f, 200), Quaternion.identity);
                                NewTemplate2CaseSS3.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 4:
                                GameObject NewTemplate2CaseSS4 = Instantiate(Template, new Vector3(-100, 0f, 200), Quaternion.identity);
                                NewTemplate2CaseSS4.tag = ("SecondTemplate");
                                RoomCounter++;
                                break;
                            case 5:
                                GameObject NewTemplate2CaseSS5 = Instantiate(Template, new Vector3(0f, 0f, 200f), Quaternion.identity);
                                NewTemplate2CaseSS5.tag = ("SecondTemplate");
                                RoomCounter++;
                                break;
                            case 6:
                                GameObject NewTemplate2CaseSS6 = Instantiate(Template, new Vector3(100, 0f, 200), Quaternion.identity);
                                NewTemplate2CaseSS6.tag = ("SecondTemplate");
                                RoomCounter++;
                                break;
                        }
                        break;
                    // No side room, so only the first room has been counted here. The second row
                    // has three options: either adjacent pair, or one room at x 0.
                    case 4:
                        // An upper bound of 4 yields 1 to 3, matching the three options.
                        RandomNumberTemplate2 = Random.Range(1, 4);
                        switch (RandomNumberTemplate2)
                        {
                            case 1:
                                GameObject NewTemplate2CaseSS = Instantiate(Template, new Vector3(-100, 0f, 200), Quaternion.identity);
                                NewTemplate2CaseSS.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSF = Instantiate(Template, new Vector3(0f, 0f, 200), Quaternion.identity);
                                NewTemplate2CaseSF.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 2:
                                GameObject NewTemplate2CaseSS1 = Instantiate(Template, new Vector3(0f, 0f, 200), Quaternion.identity);
                                NewTemplate2CaseSS1.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSF1 = Instantiate(Template, new Vector3(100f, 0f, 200), Quaternion.identity);
                                NewTemplate2CaseSF1.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 3:
                                GameObject NewTemplate2CaseSS2 = Instantiate(Template, new Vector3(0f, 0f, 200), Quaternion.identity);
                                NewTemplate2CaseSS2.tag = ("SecondTemplate");
                                RoomCounter++;
                                break;
                        }
                        break;
                }
                break;

            // Direction -z. This mirrors case 1 onto negative z, with the first room at
            // (0,0,-100), side rooms at x ±100 on that row and the second row at z -200.
            case 2:
                Template1Case2 = Instantiate(Template, new Vector3(0f, 0f, -100f), Quaternion.identity);
                RoomCounter++;
                RandomNumberSidesTemplate1 = Random.Range(1, 5);
                switch (RandomNumberSidesTemplate1)
                {
                    case 1:
                        SideTemplate1Left = Instantiate(Template, new Vector3(-100, 0f, -100f), Quaternion.identity);
                        RoomCounter++;
                        // Left room only. The pairs match case 1 at z -200, but the single-room
                        // options are x 0 (option 3) and x +100 (option 4), the reverse of case 1.
                        RandomNumberTemplate2 = Random.Range(1, 5);
                        switch (RandomNumberTemplate2)
                        {
                            case 1:
                                GameObject NewTemplate2CaseSS = Instantiate(Template, new Vector3(-100, 0f, -200), Quaternion.identity);
                                NewTemplate2CaseSS.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSF = Instantiate(Template, new Vector3(0f, 0f, -200), Quaternion.identity);
                                NewTemplate2CaseSF.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 2:
                                GameObject NewTemplate2CaseSS1 = Instantiate(Template, new Vector3(0f, 0f, -200), Quaternion.identity);
                                NewTemplate2CaseSS1.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSF1 = Instantiate(Template, new Vector3(100f, 0f, -200), Quaternion.identity);
                                NewTemplate2CaseSF1.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 3:
                                GameObject NewTemplate2CaseSS2 = Instantiate(Template, new Vector3(0f, 0f, -200), Quaternion.identity);
                                NewTemplate2CaseSS2.tag = ("SecondTemplate");
                                RoomCounter++;
                                break;
                            case 4:
                                GameObject NewTemplate2CaseSS3 = Instantiate(Template, new Vector3(100f, 0f, -200), Quaternion.identity);
                                NewTemplate2CaseSS3.tag = ("SecondTemplate");
                                RoomCounter++;
                                break;

                        }
                        break;
                    case 2:
                        SideTemplate1Right = Instantiate(Template, new Vector3(100f, 0f, -100f), Quaternion.identity);
                        RoomCounter++;
                        // Right room only. The single-room options here are x -100 (option 3) and
                        // x 0 (option 4).
                        RandomNumberTemplate2 = Random.Range(1, 5);
                        switch (RandomNumberTemplate2)
                        {
                            case 1:
                                GameObject NewTemplate2CaseSS = Instantiate(Template, new Vector3(-100, 0f, -200), Quaternion.identity);
                                NewTemplate2CaseSS.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSF = Instantiate(Template, new Vector3(0f, 0f, -200), Quaternion.identity);
                                NewTemplate2CaseSF.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 2:
                                GameObject NewTemplate2CaseSS1 = Instantiate(Template, new Vector3(0f, 0f, -200), Quaternion.identity);
                                NewTemplate2CaseSS1.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSF1 = Instantiate(Template, new Vector3(100f, 0f, -200), Quaternion.identity);
                                NewTemplate2CaseSF1.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 3:
                                GameObject NewTemplate2CaseSS2 = Instantiate(Template, new Vector3(-100, 0f, -200), Quaternion.identity);
                                NewTemplate2CaseSS2.tag = ("SecondTemplate");
                                RoomCounter++;
                                break;
                            case 4:
                                GameObject NewTemplate2CaseSS3 = Instantiate(Template, new Vector3(0f, 0f, -200), Quaternion.identity);
                                NewTemplate2CaseSS3.tag = ("SecondTemplate");
                                RoomCounter++;
                                break;
                        }
                        break;
                    case 3:
                        SideTemplate1Left = Instantiate(Template, new Vector3(-100, 0f, -100f), Quaternion.identity);
                        SideTemplate1Right = Instantiate(Template, new Vector3(100, 0f, -100), Quaternion.identity);
                        RoomCounter += 2;

                        // Both side rooms: the same six options as case 1, placed at z -200.
                        RandomNumberTemplate2 = Random.Range(1, 7);
                        switch (RandomNumberTemplate2)
                        {
                            case 1:
                                GameObject NewTemplate2CaseSS = Instantiate(Template, new Vector3(-100, 0f, -200), Quaternion.identity);
                                NewTemplate2CaseSS.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSF = Instantiate(Template, new Vector3(0f, 0f, -200), Quaternion.identity);
                                NewTemplate2CaseSF.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 2:
                                GameObject NewTemplate2CaseSS1 = Instantiate(Template, new Vector3(0f, 0f, -200), Quaternion.identity);
                                NewTemplate2CaseSS1.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSF1 = Instantiate(Template, new Vector3(100f, 0f, -200), Quaternion.identity);
                                NewTemplate2CaseSF1.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 3:
                                GameObject NewTemplate2CaseSS2 = Instantiate(Template, new Vector3(-100, 0f, -200), Quaternion.identity);
                                NewTemplate2CaseSS2.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSS3 = Instantiate(Template, new Vector3(100, 0f, -200), Quaternion.identity);
                                NewTemplate2CaseSS3.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 4:
                                GameObject NewTemplate2CaseSS4 = Instantiate(Template, new Vector3(-100, 0f, -200), Quaternion.identity);
                                NewTemplate2CaseSS4.tag = ("SecondTemplate");
                                RoomCounter++;
                                break;
                            case 5:
                                GameObject NewTemplate2CaseSS5 = Instantiate(Template, new Vector3(0f, 0f, -200f), Quaternion.identity);
                                NewTemplate2CaseSS5.tag = ("SecondTemplate");
                                RoomCounter++;
                                break;
                            case 6:
                                GameObject NewTemplate2CaseSS6 = Instantiate(Template, new Vector3(100, 0f, -200), Quaternion.identity);
                                NewTemplate2CaseSS6.tag = ("SecondTemplate");
                                RoomCounter++;
                                break;
                        }
                        break;
                    case 4:
                        // No side room: three options at z -200, the last being a single room at x
                        // 0.
                        RandomNumberTemplate2 = Random.Range(1, 4);
                        switch (RandomNumberTemplate2)
                        {
                            case 1:
                                GameObject NewTemplate2CaseSS = Instantiate(Template, new Vector3(-100, 0f, -200), Quaternion.identity);
                                NewTemplate2CaseSS.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSF = Instantiate(Template, new Vector3(0f, 0f, -200), Quaternion.identity);
                                NewTemplate2CaseSF.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 2:
                                GameObject NewTemplate2CaseSS1 = Instantiate(Template, new Vector3(0f, 0f, -200), Quaternion.identity);
                                NewTemplate2CaseSS1.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSF1 = Instantiate(Template, new Vector3(100f, 0f, -200), Quaternion.identity);
                                NewTemplate2CaseSF1.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 3:
                                GameObject NewTemplate2CaseSS2 = Instantiate(Template, new Vector3(0f, 0f, -200), Quaternion.identity);
                                NewTemplate2CaseSS2.tag = ("SecondTemplate");
                                RoomCounter++;
                                break;
                        }
                        break;
                }
                break;

            // Direction +x. The first room is at (100,0,0), side rooms sit at z +100 (Left) and z
            // -100 (Right) on x 100, and the second row lies at x 200 with z -100, 0 or 100.
            case 3:
                Template1Case3 = Instantiate(Template, new Vector3(100f, 0f, 0f), Quaternion.identity);
                RoomCounter++;
                RandomNumberSidesTemplate1 = Random.Range(1, 5);
                switch (RandomNumberSidesTemplate1)
                {
                    case 1:
                        SideTemplate1Left = Instantiate(Template, new Vector3(100f, 0f, 100f), Quaternion.identity);
                        RoomCounter++;
                        // Left room only: pairs at z (-100, 0) or (0, 100) on x 200. The
                        // single-room options are z -100 (option 3) and z 0 (option 4).
                        RandomNumberTemplate2 = Random.Range(1, 5);
                        switch (RandomNumberTemplate2)
                        {
                            case 1:
                                GameObject NewTemplate2CaseSS = Instantiate(Template, new Vector3(200f, 0f, -100f), Quaternion.identity);
                                NewTemplate2CaseSS.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSF = Instantiate(Template, new Vector3(200f, 0f, 0f), Quaternion.identity);
                                NewTemplate2CaseSF.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 2:
                                GameObject NewTemplate2CaseSS1 = Instantiate(Template, new Vector3(200f, 0f, 0f), Quaternion.identity);
                                NewTemplate2CaseSS1.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSF1 = Instantiate(Template, new Vector3(200f, 0f, 100f), Quaternion.identity);
                                NewTemplate2CaseSF1.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 3:
                                GameObject NewTemplate2CaseSS2 = Instantiate(Template, new Vector3(200f, 0f, -100f), Quaternion.identity);
                                NewTemplate2CaseSS2.tag = ("SecondTemplate");
                                RoomCounter++;
                                break;
                            case 4:
                                GameObject NewTemplate2CaseSS3 = Instantiate(Template, new Vector3(200f, 0f, 0f), Quaternion.identity);
                                NewTemplate2CaseSS3.tag = ("SecondTemplate");
                                RoomCounter++;
                                break;

                        }
                        break;
                    case 2:
                        SideTemplate1Right = Instantiate(Template, new Vector3(100f, 0f, -100f), Quaternion.identity);
                        RoomCounter++;
                        // Right room only: same pairs, but the single-room options are z 0 (option
                        // 3) and z -100 (option 4).
                        RandomNumberTemplate2 = Random.Range(1, 5);
                        switch (RandomNumberTemplate2)
                        {
                            case 1:
                                GameObject NewTemplate2CaseSS = Instantiate(Template, new Vector3(200f, 0f, -100f), Quaternion.identity);
                                NewTemplate2CaseSS.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSF = Instantiate(Template, new Vector3(200f, 0f, 0f), Quaternion.identity);
                                NewTemplate2CaseSF.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 2:
                                GameObject NewTemplate2CaseSS1 = Instantiate(Template, new Vector3(200f, 0f, 0f), Quaternion.identity);
                                NewTemplate2CaseSS1.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSF1 = Instantiate(Template, new Vector3(200f, 0f, 100f), Quaternion.identity);
                                NewTemplate2CaseSF1.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 3:
                                GameObject NewTemplate2CaseSS2 = Instantiate(Template, new Vector3(200f, 0f, 0f), Quaternion.identity);
                                NewTemplate2CaseSS2.tag = ("SecondTemplate");
                                RoomCounter++;
                                break;
                            case 4:
                                GameObject NewTemplate2CaseSS3 = Instantiate(Template, new Vector3(200f, 0f, -100f), Quaternion.identity);
                                NewTemplate2CaseSS3.tag = ("SecondTemplate");
                                RoomCounter++;
                                break;
                        }
                        break;
                    case 3:
                        SideTemplate1Left = Instantiate(Template, new Vector3(100f, 0f, 100f), Quaternion.identity);
                        SideTemplate1Right = Instantiate(Template, new Vector3(100, 0f, -100), Quaternion.identity);
                        RoomCounter += 2;

                        // Both side rooms: six options on x 200, the three pairs (z -100, 0), (z
                        // 0, 100) and (z -100, 100), or a single room at z -100, 0 or 100.
                        RandomNumberTemplate2 = Random.Range(1, 7);
                        switch (RandomNumberTemplate2)
                        {
                            case 1:
                                GameObject NewTemplate2CaseSS = Instantiate(Template, new Vector3(200f, 0f, -100f), Quaternion.identity);
                                NewTemplate2CaseSS.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSF = Instantiate(Template, new Vector3(200f, 0f, 0f), Quaternion.identity);
                                NewTemplate2CaseSF.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 2:
                                GameObject NewTemplate2CaseSS1 = Instantiate(Template, new Vector3(200f, 0f, 0f), Quaternion.identity);
                                NewTemplate2CaseSS1.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSF1 = Instantiate(Template, new Vector3(200f, 0f, 100f), Quaternion.identity);
                                NewTemplate2CaseSF1.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 3:
                                GameObject NewTemplate2CaseSS2 = Instantiate(Template, new Vector3(200f, 0f, -100f), Quaternion.identity);
                                NewTemplate2CaseSS2.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSS3 = Instantiate(Template, new Vector3(200f, 0f, 100), Quaternion.identity);
                                NewTemplate2CaseSS3.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 4:
                                GameObject NewTemplate2CaseSS4 = Instantiate(Template, new Vector3(200f, 0f, -100), Quaternion.identity);
                                NewTemplate2CaseSS4.tag = ("SecondTemplate");
                                RoomCounter++;
                                break;
                            case 5:
                                GameObject NewTemplate2CaseSS5 = Instantiate(Template, new Vector3(200f, 0f, 0f), Quaternion.identity);
                                NewTemplate2CaseSS5.tag = ("SecondTemplate");
                                RoomCounter++;
                                break;
                            case 6:
                                GameObject NewTemplate2CaseSS6 = Instantiate(Template, new Vector3(200f, 0f, 100), Quaternion.identity);
                                NewTemplate2CaseSS6.tag = ("SecondTemplate");
                                RoomCounter++;
                                break;
                        }
                        break;
                    case 4:
                        // No side room: three options on x 200, either adjacent pair or one room
                        // at z 0.
                        RandomNumberTemplate2 = Random.Range(1, 4);
                        switch (RandomNumberTemplate2)
                        {
                            case 1:
                                GameObject NewTemplate2CaseSS = Instantiate(Template, new Vector3(200f, 0f, -100f), Quaternion.identity);
                                NewTemplate2CaseSS.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSF = Instantiate(Template, new Vector3(200f, 0f, 0f), Quaternion.identity);
                                NewTemplate2CaseSF.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 2:
                                GameObject NewTemplate2CaseSS1 = Instantiate(Template, new Vector3(200f, 0f, 0f), Quaternion.identity);
                                NewTemplate2CaseSS1.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSF1 = Instantiate(Template, new Vector3(200f, 0f, 100f), Quaternion.identity);
                                NewTemplate2CaseSF1.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 3:
                                GameObject NewTemplate2CaseSS2 = Instantiate(Template, new Vector3(200f, 0f, 0f), Quaternion.identity);
                                NewTemplate2CaseSS2.tag = ("SecondTemplate");
                                RoomCounter++;
                                break;
                        }
                        break;
                }
                break;

            // Direction -x. The first room is at (-100,0,0), side rooms sit at z -100 (Left) and z
            // +100 (Right) on x -100, and the second row lies at x -200.
            case 4:
                Template1Case4 = Instantiate(Template, new Vector3(-100f, 0f, 0f), Quaternion.identity);
                RoomCounter++;
                RandomNumberSidesTemplate1 = Random.Range(1, 5);
                switch (RandomNumberSidesTemplate1)
                {
                    case 1:
                        SideTemplate1Left = Instantiate(Template, new Vector3(-100f, 0f, -100f), Quaternion.identity);
                        RoomCounter++;
                        // Left room only: pairs at z (-100, 0) or (0, 100) on x -200. The
                        // single-room options are z -100 (option 3) and z 0 (option 4).
                        RandomNumberTemplate2 = Random.Range(1, 5);
                        switch (RandomNumberTemplate2)
                        {
                            case 1:
                                GameObject NewTemplate2CaseSS = Instantiate(Template, new Vector3(-200f, 0f, -100f), Quaternion.identity);
                                NewTemplate2CaseSS.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSF = Instantiate(Template, new Vector3(-200f, 0f, 0f), Quaternion.identity);
                                NewTemplate2CaseSF.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 2:
                                GameObject NewTemplate2CaseSS1 = Instantiate(Template, new Vector3(-200f, 0f, 0f), Quaternion.identity);
                                NewTemplate2CaseSS1.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSF1 = Instantiate(Template, new Vector3(-200f, 0f, 100f), Quaternion.identity);
                                NewTemplate2CaseSF1.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 3:
                                GameObject NewTemplate2CaseSS2 = Instantiate(Template, new Vector3(-200f, 0f, -100f), Quaternion.identity);
                                NewTemplate2CaseSS2.tag = ("SecondTemplate");
                                RoomCounter++;
                                break;
                            case 4:
                                GameObject NewTemplate2CaseSS3 = Instantiate(Template, new Vector3(-200f, 0f, 0f), Quaternion.identity);
                                NewTemplate2CaseSS3.tag = ("SecondTemplate");
                                RoomCounter++;
                                break;

                        }
                        break;
                    case 2:
                        SideTemplate1Right = Instantiate(Template, new Vector3(-100f, 0f, 100f), Quaternion.identity);
                        RoomCounter++;
                        // Right room only: same pairs, but the single-room options are z 0 (option
                        // 3) and z +100 (option 4).
                        RandomNumberTemplate2 = Random.Range(1, 5);
                        switch (RandomNumberTemplate2)
                        {
                            case 1:
                                GameObject NewTemplate2CaseSS = Instantiate(Template, new Vector3(-200f, 0f, -100f), Quaternion.identity);
                                NewTemplate2CaseSS.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSF = Instantiate(Template, new Vector3(-200f, 0f, 0f), Quaternion.identity);
                                NewTemplate2CaseSF.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 2:
                                GameObject NewTemplate2CaseSS1 = Instantiate(Template, new Vector3(-200f, 0f, 0f), Quaternion.identity);
                                NewTemplate2CaseSS1.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSF1 = Instantiate(Template, new Vector3(-200f, 0f, 100f), Quaternion.identity);
                                NewTemplate2CaseSF1.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 3:
                                GameObject NewTemplate2CaseSS2 = Instantiate(Template, new Vector3(-200f, 0f, 0f), Quaternion.identity);
                                NewTemplate2CaseSS2.tag = ("SecondTemplate");
                                RoomCounter++;
                                break;
                            case 4:
                                GameObject NewTemplate2CaseSS3 = Instantiate(Template, new Vector3(-200f, 0f, 100f), Quaternion.identity);
                                NewTemplate2CaseSS3.tag = ("SecondTemplate");
                                RoomCounter++;
                                break;
                        }
                        break;
                    case 3:
                        SideTemplate1Left = Instantiate(Template, new Vector3(-100f, 0f, -100f), Quaternion.identity);
                        SideTemplate1Right = Instantiate(Template, new Vector3(-100f, 0f, 100f), Quaternion.identity);
                        RoomCounter += 2;
                        // Both side rooms: six options on x -200 with z -100, 0 and 100, built the
                        // same way as in the other directions.
                        RandomNumberTemplate2 = Random.Range(1, 7);
                        switch (RandomNumberTemplate2)
                        {
                            case 1:
                                GameObject NewTemplate2CaseSS = Instantiate(Template, new Vector3(-200f, 0f, -100f), Quaternion.identity);
                                NewTemplate2CaseSS.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSF = Instantiate(Template, new Vector3(-200f, 0f, 0f), Quaternion.identity);
                                NewTemplate2CaseSF.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 2:
                                GameObject NewTemplate2CaseSS1 = Instantiate(Template, new Vector3(-200f, 0f, 0f), Quaternion.identity);
                                NewTemplate2CaseSS1.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSF1 = Instantiate(Template, new Vector3(-200f, 0f, 100f), Quaternion.identity);
                                NewTemplate2CaseSF1.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 3:
                                GameObject NewTemplate2CaseSS2 = Instantiate(Template, new Vector3(-200f, 0f, -100f), Quaternion.identity);
                                NewTemplate2CaseSS2.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSS3 = Instantiate(Template, new Vector3(-200, 0f, 100), Quaternion.identity);
                                NewTemplate2CaseSS3.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 4:
                                GameObject NewTemplate2CaseSS4 = Instantiate(Template, new Vector3(-200f, 0f, -100), Quaternion.identity);
                                NewTemplate2CaseSS4.tag = ("SecondTemplate");
                                RoomCounter++;
                                break;
                            case 5:
                                GameObject NewTemplate2CaseSS5 = Instantiate(Template, new Vector3(-200f, 0f, 0f), Quaternion.identity);
                                NewTemplate2CaseSS5.tag = ("SecondTemplate");
                                RoomCounter++;
                                break;
                            case 6:
                                GameObject NewTemplate2CaseSS6 = Instantiate(Template, new Vector3(-200f, 0f, 100f), Quaternion.identity);
                                NewTemplate2CaseSS6.tag = ("SecondTemplate");
                                RoomCounter++;
                                break;
                        }
                        break;
                    case 4:
                        // No side room: three options on x -200, the last being a single room at z
                        // 0.
                        RandomNumberTemplate2 = Random.Range(1, 4);
                        switch (RandomNumberTemplate2)
                        {
                            case 1:
                                GameObject NewTemplate2CaseSS = Instantiate(Template, new Vector3(-200f, 0f, -100f), Quaternion.identity);
                                NewTemplate2CaseSS.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSF = Instantiate(Template, new Vector3(-200f, 0f, 0f), Quaternion.identity);
                                NewTemplate2CaseSF.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 2:
                                GameObject NewTemplate2CaseSS1 = Instantiate(Template, new Vector3(-200f, 0f, 0f), Quaternion.identity);
                                NewTemplate2CaseSS1.tag = ("SecondTemplate");
                                GameObject NewTemplate2CaseSF1 = Instantiate(Template, new Vector3(-200f, 0f, 100f), Quaternion.identity);
                                NewTemplate2CaseSF1.tag = ("SecondTemplate");
                                RoomCounter += 2;
                                break;
                            case 3:
                                GameObject NewTemplate2CaseSS2 = Instantiate(Template, new Vector3(-200f, 0f, 0f), Quaternion.identity);
                                NewTemplate2CaseSS2.tag = ("SecondTemplate");
                                RoomCounter++;
                                break;
                        }
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Runs once, 30 seconds after Start. It measures every tagged room's straight-line distance
    /// from StartPos, keeps the farthest, and switches on one boss trigger in that room's
    /// StageManager. FindGameObjectsWithTag returns only active objects, so rooms that are inactive
    /// or not yet tagged at that moment are never candidates.
    /// </summary>
    private IEnumerator CheckDelay()
    {        
        // WaitForSeconds counts scaled time, so while Time.timeScale is 0 this wait does not
        // advance.
        yield return new WaitForSeconds(30f);

        // Replaces the 440-slot array with the found objects. Their order is whatever Unity
        // returns, which matters only for breaking ties in the search below.
        ExtraRooms = GameObject.FindGameObjectsWithTag("ExtraRooms");
        n = ExtraRooms.Length;
       
        // Covers indices 0 to n-1. Each distance is stored at the same index as its room, so MaxI
        // can later index ExtraRooms directly; n must not exceed the 440 slots of RoomDistance.
        for (i = 0; i<= n-1; i++)
        {

            if(ExtraRooms[i] != null)
            {
                RoomDistance[i] = Vector3.Distance(StartPos.position, ExtraRooms[i].transform.position);
            }
            
        }

        // Seeds the running maximum with the first room's distance. The >= test then sets MaxI to
        // 0 on the first pass, so MaxI never keeps a value from before this search.
        Max = RoomDistance[0];

        for (i = 0; i <= n-1; i++)
        {
            // Because of >=, the last room among equal distances wins. Example: distances 100,
            // 300, 300 end with Max 300 and MaxI 2.
            if(RoomDistance[i] >= Max)
            {              
                    Max = RoomDistance[i]; 
                    MaxI = i;                
            }
        }

        // The farthest room must carry a StageManager whose four blockade triggers and four boss
        // triggers are all assigned, since any of them may be read below.
        StageManager CurrentStageManager = ExtraRooms[MaxI].GetComponent<StageManager>();

        // The blockade triggers are checked in order 1 to 4, and the boss trigger paired with the
        // first one whose IsTemplate is false is switched on. Example: if trigger 1 is a template
        // and trigger 2 is not, only BossTrigger2 activates. If all four are templates, nothing
        // activates and Boss stays false.
        if (!CurrentStageManager.BlockadeTrigger1.IsTemplate)
        {
            // Boss starts false and CheckDelay is started once, so whichever branch matches first
            // here always switches on its trigger.
            if (!Boss)
            {
                CurrentStageManager.BossTrigger1.SetActive(true);
            }

            Boss = true;
           
        }

        else if (!CurrentStageManager.BlockadeTrigger2.IsTemplate && !Boss)
        {
            if (!Boss)
            {
                CurrentStageManager.BossTrigger2.SetActive(true);
            }

            Boss = true;
            
        }

        else if (!CurrentStageManager.BlockadeTrigger3.IsTemplate && !Boss)
        {
            if (!Boss)
            {
                CurrentStageManager.BossTrigger3.SetActive(true);
            }

            Boss = true;
            
        }

        else if (!CurrentStageManager.BlockadeTrigger4.IsTemplate && !Boss)
        {
            if (!Boss)
            {
                CurrentStageManager.BossTrigger4.SetActive(true);
            }

            Boss = true;
            
        }

        // Logged after the checks whether or not a boss trigger was switched on.
        Debug.Log("Boss Spawn");
    }

    /// <summary>
    /// Runs once, 80 seconds after Start, which is 50 seconds after CheckDelay's choice. Unlike the
    /// boss branches, the four checks are independent, so anywhere from none to all four elevator
    /// triggers can switch on.
    /// </summary>
    private IEnumerator Elevator()
    {
        // Like CheckDelay, this waits in scaled time, so a paused time scale delays the elevators
        // as well.
        yield return new WaitForSeconds(80.0f);

        // An active object tagged BossRoomSpawned, carrying a StageManager, must exist when the
        // wait ends. FindGameObjectWithTag finds only active objects and returns just one match.
        StageManager CurrentStageManager = GameObject.FindGameObjectWithTag("BossRoomSpawned").GetComponent<StageManager>();

        // Each ElevatorN flag gates only its own ElevatorTriggerN, so trigger objects that are not
        // flagged are never read.
        if (CurrentStageManager.Elevator1)
        { 
            CurrentStageManager.ElevatorTrigger1.SetActive(true);
        }

        if (CurrentStageManager.Elevator2)
        {
            CurrentStageManager.ElevatorTrigger2.SetActive(true);
        }

        if (CurrentStageManager.Elevator3)
        {
            CurrentStageManager.ElevatorTrigger3.SetActive(true);
        }

        if (CurrentStageManager.Elevator4)
        {
            CurrentStageManager.ElevatorTrigger4.SetActive(true);
        }

        // Logged even when none of the four flags was set.
        Debug.Log("ElevatorSpawn");
    }

}
