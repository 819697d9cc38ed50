/*
 * Drives the level generator and its rooms through scripted contacts, waits and input to check
 * layout, enemy sleep and wake, socket spawning, boss and elevator rooms, blockades, pickups and
 * the level exit. Each test starts from Level with chosen saved settings, then reads the scene
 * through Get and All. Contacts replays the socket and side-trigger touches, and several tests
 * call it once per simulated second. Those tests sum their waits to reach the times named in the
 * test, so changing one wait shifts every later assert.
 */
using System.Linq;
using Host;
using MilkShake.Demo;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class RoomTests : Game
{
    /// <summary>The contacts of the rooms' sockets and side triggers with the rooms around them, as the engine would report them.</summary>
    static void Contacts()
    {
        // EmptySpace is the socket component also queried in ASocketSpawnsOneRoomAtMost. These
        // touches pair it with whole rooms and with the checker, and pair side blockade triggers
        // with rooms.
        Commands.Touch("EmptySpace", "Template");
        Commands.Touch("EmptySpace", "TemplateChecker");
        Commands.Touch("BlockadeTrigger", "Template");
    }

    /// <summary>
    /// The start room carries the StartTemplate tag and holds no enemies (asserted in the first
    /// test), so it is left out of every room list used for fights and counts.
    /// </summary>
    static StageManager[] Rooms() => All<StageManager>().Where(s => s.tag != "StartTemplate").ToArray();

    static GameObject[] EnemiesIn(StageManager room)
        => All<Collider>().Select(c => c.gameObject).Where(g => g.tag == "Enemy" && g.transform.IsChildOf(room.transform)).Distinct().ToArray();

    static void Kill(GameObject enemy)
    {
        // Rockets are spawned at the enemy and hit it directly, one frame per shot. The loop stops
        // once Unity reports the destroyed enemy as null, or after 200 shots so that a target that
        // never dies cannot hang the test.
        var rocket = Get<BulletSpawner>().MissleBullet;
        for (int shots = 0; enemy != null && shots < 200; shots++)
        {
            Commands.Hit(Object.Instantiate(rocket, enemy.transform.position, Quaternion.identity), enemy);
            Engine.Frame(Commands.Step);
        }
    }

    [Fact]
    public void LayoutPlacesCountedRoomsOnTheGridWithWavesThatSleep()
    {
        Level(("Difficulty", 1));
        var generator = Get<LevelGeneration>();
        var rooms = Rooms();
        // At Difficulty 1 the generator must place between two and five rooms besides the start
        // room, and RoomCounter must count exactly those.
        Assert.InRange(rooms.Length, 2, 5);
        Assert.Equal(generator.RoomCounter, rooms.Length);
        // Rooms sit on a 100-unit grid: x and z are multiples of 100, and no room may sit at the
        // origin.
        Assert.All(rooms, r => Assert.True(r.transform.position.x % 100 == 0 && r.transform.position.z % 100 == 0 && r.transform.position != Vector3.zero));
        Assert.All(rooms, r => Assert.Contains(Enumerable.Range(0, r.transform.childCount), i => r.transform.GetChild(i).name == "Decoration(Clone)"));
        // InRange(3, 3) demands exactly three distinct enemies per room.
        Assert.All(rooms, r => Assert.InRange(EnemiesIn(r).Length, 3, 3));
        Assert.Empty(EnemiesIn(All<StageManager>().Single(s => s.tag == "StartTemplate")));
        // Reports the enemies' contact with the stage collector. After 1.5 s every enemy's single
        // MonoBehaviour must be disabled; Single throws if an enemy carries zero or several
        // behaviours.
        Commands.Touch("StageEnemies", "Enemy");
        Commands.Wait(1.5f);
        Assert.All(rooms.SelectMany(EnemiesIn), e => Assert.False(e.GetComponents<MonoBehaviour>().Single().enabled));
    }

    [Fact]
    public void TouchingADoorClosesTheRoomWakesItsEnemiesAndClearingOpensIt()
    {
        Level(("Difficulty", 3));
        Commands.Touch("StageEnemies", "Enemy");
        Commands.Wait(1.6f);
        var room = Rooms()[0];
        var enemies = EnemiesIn(room);
        var player = Commands.Find("Player").transform;
        // After the 1.6 s sleep, putting the player on Trigger1 must close the room at once. The
        // flags, the gate animator's Close bool and the wall stopper change in the same frame,
        // while the slam sound and enemy wake-up are checked 0.2 s later.
        player.position = room.Trigger1.transform.position + Vector3.up * 0.5f;
        Commands.Touch("Player", "Trigger");
        Assert.True(room.Close && room.Trigger1.Close);
        Assert.True(room.Gate3.GetBool("Close") && room.wallStopper2.enabled);
        Commands.Wait(0.2f);
        Assert.True(room.DoorSlam.isPlaying, "door slam");
        Assert.All(enemies, e => Assert.True(e.GetComponents<MonoBehaviour>().Single().enabled, "woken"));
        // Only some agents need to be on, hence Contains rather than All. Within 5 s at least one
        // damage trigger of the four enemy kinds must exist.
        Assert.Contains(enemies, e => e.GetComponent<NavMeshAgent>().enabled);
        Assert.True(Appears(5f, typeof(DamageToPlayerRobotTrigger), typeof(DamageToPlayerEnemy), typeof(DamageToPlayerHazmatMeleeTrigger), typeof(DamageToPlayerEye)));
        foreach (var e in enemies) Kill(e);
        // Clearing does not reopen the room in the same frame. After 2.5 s the room is open and
        // Finished, and another trigger touch leaves it open.
        Assert.True(room.Close);
        Commands.Wait(2.5f);
        Assert.False(room.Close || room.Gate1.GetBool("Close") || room.wallStopper4.enabled);
        Assert.True(room.Finished);
        Commands.Touch("Player", "Trigger");
        Assert.False(room.Close);
    }

    [Fact]
    public void AnEnemyInTheLastSlotIsWokenToo()
    {
        Level(("Difficulty", 1));
        var room = Rooms()[0];
        // The robot is spawned under Spawn71 and written straight into index 29 of the stage's
        // enemy array, so both the sleep at 1.6 s and the wake on Trigger2 must reach that index.
        var robot = Object.Instantiate(Scenes.Enemies["Robot"], room.Spawn71);
        Engine.Frame(Commands.Step);
        room.StageEnemies.Enemies[29] = robot;
        Commands.Wait(1.6f);
        Assert.False(robot.GetComponent<RobotEnemy>().enabled);
        Commands.Find("Player").transform.position = room.Trigger2.transform.position + Vector3.up * 0.5f;
        Commands.Touch("Player", "Trigger");
        Assert.True(robot.GetComponent<RobotEnemy>().enabled && robot.GetComponent<NavMeshAgent>().enabled);
    }

    [Fact]
    public void SocketsSpawnExtraRoomsUpToTheDifficultysAllowance()
    {
        Level(("Difficulty", 9));
        var generator = Get<LevelGeneration>();
        int first = generator.RoomCounter;
        // Difficulty 9 must allow growth to 8–10 rooms. The loop gives up after 40 passes, and
        // each pass replays the contacts and waits 1 s.
        for (int t = 0; t < 40 && generator.RoomCounter < 8; t++)
        {
            Contacts();
            Commands.Wait(1f);
        }
        Commands.Wait(1f);
        int rooms = generator.RoomCounter;
        Assert.InRange(rooms, 8, 10);
        // Rooms beyond the first layout are tagged ExtraRooms, one per added room.
        Assert.Equal(rooms - first, GameObject.FindGameObjectsWithTag("ExtraRooms").Length);
        // Another round of contacts plus 10 s must add nothing once the allowance is reached.
        Contacts();
        Commands.Wait(10f);
        Assert.Equal(rooms - first, GameObject.FindGameObjectsWithTag("ExtraRooms").Length);
        // Each extra room is parented to the EmptySpace socket that spawned it, which the next
        // test relies on.
        Assert.All(GameObject.FindGameObjectsWithTag("ExtraRooms"), r => Assert.NotNull(r.transform.parent.GetComponent<EmptySpace>()));
    }

    [Fact]
    public void ASocketSpawnsOneRoomAtMost()
    {
        Level(("Difficulty", 11));
        var socket = All<EmptySpace>().First(e => e.transform.parent.name == "StartRoom");
        // One socket of StartRoom gets a checker touch and 25 s pass; exactly one extra room may
        // hang under it.
        Commands.Touch(socket.gameObject, Commands.Find("TemplateChecker"));
        Commands.Wait(25f);
        Assert.Single(GameObject.FindGameObjectsWithTag("ExtraRooms"), r => r.transform.parent == socket.transform);
    }

    /// <summary>Extra rooms, then 30 s in the boss trigger of the farthest one, and the boss room its socket spawns.</summary>
    static StageManager BossRoom(int difficulty)
    {
        Level(("Difficulty", difficulty));
        // 29 passes of contacts and 1 s waits, plus the 1.1 s after them, bring the level to 30.1
        // s of simulated time.
        for (int t = 0; t < 29; t++)
        {
            Contacts();
            Commands.Wait(1f);
        }
        Commands.Wait(1.1f);
        // OrderBy is ascending, so Last picks the extra room farthest from the world origin.
        var farthest = GameObject.FindGameObjectsWithTag("ExtraRooms").OrderBy(r => r.transform.position.magnitude).Last().GetComponent<StageManager>();
        var open = new[] { farthest.BossTrigger1, farthest.BossTrigger2, farthest.BossTrigger3, farthest.BossTrigger4 };
        // Exactly one boss trigger may be active, and the blockade at the same index must not have
        // seen a neighbouring room.
        Assert.Single(open, b => b.activeSelf);
        var blockades = new[] { farthest.BlockadeTrigger1, farthest.BlockadeTrigger2, farthest.BlockadeTrigger3, farthest.BlockadeTrigger4 };
        Assert.False(blockades[System.Array.FindIndex(open, b => b.activeSelf)].IsTemplate);
        Commands.Touch("BossRoomTrigger", "EmptySpace");
        Engine.Frame(Commands.Step);
        // One frame after the contact, the room tagged BossRoomSpawned must stand one grid step
        // away: 100 units, checked to two decimal places.
        var boss = GameObject.FindGameObjectWithTag("BossRoomSpawned").GetComponent<StageManager>();
        Assert.Equal(100f, Vector3.Distance(farthest.transform.position, boss.transform.position), 2);
        // Replays contacts once more so that the new boss room is included in them.
        Contacts();
        return boss;
    }

    [Fact]
    public void ThirtySecondsInTheFarthestRoomOpensTheBossRoom()
    {
        var boss = BossRoom(16);
        // The boss room's enemies are compared by local x scale, sorted, against this exact list
        // of seven at difficulty 16.
        var roster = EnemiesIn(boss).Select(e => e.transform.localScale.x).OrderBy(x => x).ToArray();
        Assert.Equal(new[] { 1.55f, 1.55f, 1.99f, 1.99f, 1.99f, 1.99f, 3f }, roster);
    }

    [Fact]
    public void TheBossRoomMarksAnExitAndEightySecondsInItsSocketSpawnsTheElevatorRoom()
    {
        var boss = BossRoom(1);
        // 36 s after BossRoom, exactly one elevator flag is set but no ElevatorRoomTrigger exists
        // yet.
        Commands.Wait(36f);
        var flags = new[] { boss.Elevator1, boss.Elevator2, boss.Elevator3, boss.Elevator4 };
        Assert.Single(flags, f => f);
        Assert.Null(GameObject.FindGameObjectWithTag("ElevatorRoomTrigger"));
        // Waits 80 − 31.2 − 36 = 12.8 s. IndexOf is sound because Single proved there is exactly
        // one true flag, and that side's exit trigger must then be active.
        Commands.Wait(80f - 31.2f - 36f);
        var exits = new[] { boss.ElevatorTrigger1, boss.ElevatorTrigger2, boss.ElevatorTrigger3, boss.ElevatorTrigger4 };
        Assert.True(exits[System.Array.IndexOf(flags, true)].activeSelf);
        Commands.Touch("ElevatorRoomTrigger", "EmptySpace");
        // One frame after the contact, the elevator room exists and holds exactly one
        // FinishLevelElevator.
        Engine.Frame(Commands.Step);
        var elevatorRoom = GameObject.FindGameObjectWithTag("ElevatorRoom");
        Assert.NotNull(elevatorRoom);
        Assert.Single(All<FinishLevelElevator>(), e => e.transform.IsChildOf(elevatorRoom.transform));
    }

    [Fact]
    public void BlockadesOpenOnSidesWithANeighbourAtFifteenAndThirtySeconds()
    {
        Level(("Difficulty", 2));
        // One contacts round, then 15.1 s. For every room, the start room included, Blockade1 and
        // AmmoBox2 are hidden exactly when side 1 found a neighbour, and AmmoBox7 follows side 4.
        Contacts();
        Commands.Wait(15.1f);
        foreach (var room in All<StageManager>())
        {
            Assert.Equal(room.BlockadeTrigger1.IsTemplate, !room.Blockade1.activeSelf);
            Assert.Equal(room.BlockadeTrigger1.IsTemplate, !room.AmmoBox2.activeSelf);
            Assert.Equal(room.BlockadeTrigger4.IsTemplate, !room.AmmoBox7.activeSelf);
        }
        // A room whose side 3 is still blocked gets a late contact with its CheckBoss object. At
        // 25.1 s the blockade still stands; by 30.1 s it, AmmoBox5 and AmmoBox6 are hidden.
        var late = All<StageManager>().First(r => r.Blockade3.activeSelf);
        Commands.Touch(late.BlockadeTrigger3.gameObject, late.CheckBoss);
        Commands.Wait(10f);
        Assert.True(late.Blockade3.activeSelf);
        Commands.Wait(5f);
        Assert.False(late.Blockade3.activeSelf || late.AmmoBox5.activeSelf || late.AmmoBox6.activeSelf);
    }

    [Fact]
    public void EachRoomPlacesItsHealthByTheDifficultysChance()
    {
        Level(("Difficulty", 17));
        // GetField finds HealthSpawn1..3 by name among public fields. In each room exactly one of
        // the three spawn points may hold a pickup as its only child.
        Assert.All(All<StageManager>(), r => Assert.Single(Enumerable.Range(1, 3),
            k => ((GameObject)typeof(StageManager).GetField("HealthSpawn" + k).GetValue(r)).transform.childCount == 1));
    }

    [Fact]
    public void AHealthPickupFillsTheBarOnce()
    {
        Level(("Difficulty", 17), ("HealthValue", 1));
        var bar = GameObject.FindGameObjectWithTag("PlayerHealthBar").GetComponent<Slider>();
        // With HealthValue 1, one pickup raises the bar from 50 to exactly 180. A second touch on
        // the same pickup must change nothing.
        bar.value = 50f;
        Commands.Touch("Player", "HealthObject");
        Assert.Equal(180f, bar.value);
        bar.value = 50f;
        Commands.Touch("Player", "HealthObject");
        Assert.Equal(50f, bar.value);
    }

    [Fact]
    public void TheElevatorEndsTheLevelAndOpensTheNextOne()
    {
        Level(("Difficulty", 17), ("ExtraCash", 40));
        // The currency of 90 set after loading must be what gets saved as ExtraCash, replacing the
        // 40 loaded. After the touch, player control goes off at once, exit.Elevator rises by 0.5
        // s, the victory text and sound start by 1.1 s, and the Mid-Level scene loads by 5.1 s.
        Get<PowerUpManager>().Currency = 90;
        var room = Rooms()[0];
        var exit = Object.Instantiate(room.Elevator, room.ElevatorSpawn).GetComponent<FinishLevelElevator>();
        Engine.Frame(Commands.Step);
        Commands.Find("Player").transform.position = exit.transform.position + Vector3.up * 0.5f;
        Commands.Touch("Player", "Elevator");
        Assert.False(Get<UIManager>().StartPlayer);
        Commands.Wait(0.5f);
        Assert.True(exit.Elevator.transform.position.y > exit.transform.position.y);
        Assert.False(GameObject.FindGameObjectWithTag("VictoryText").GetComponent<Text>().enabled);
        Commands.Wait(0.6f);
        Assert.True(GameObject.FindGameObjectWithTag("VictoryText").GetComponent<Text>().enabled && exit.VictoryAudio.isPlaying);
        Commands.Wait(4f);
        Assert.Equal(("Mid-Level", 90, 1), (Engine.SceneName, PlayerPrefs.GetInt("ExtraCash"), PlayerPrefs.GetInt("Level17Complete")));
        Engine.Frame(Commands.Step);
        // Picking level18 loads the Level scene with Difficulty saved as 18.
        Click<MidLevelManager>("level18");
        Assert.Equal(("Level", 18), (Engine.SceneName, PlayerPrefs.GetInt("Difficulty")));
    }

    [Fact]
    public void ChecksRecordLatchAndGather()
    {
        Level(("Difficulty", 1));
        var room = Rooms()[0];
        Commands.Touch("StageEnemies", "Enemy");
        // The collector is touched twice. Its non-null entries must match the room's enemies as a
        // set (ordered by hash), so a repeated contact adds no duplicates.
        Commands.Touch("StageEnemies", "Enemy");
        Assert.Equal(EnemiesIn(room).OrderBy(e => e.GetHashCode()), room.StageEnemies.Enemies.Where(e => e != null).OrderBy(e => e.GetHashCode()));
        Commands.Wait(3f);
        // Solving the range: after 3 s the collector's y lies between the room's y and 0.2 below
        // it.
        Assert.InRange(room.transform.position.y + 16f - room.StageEnemies.transform.position.y, 16f, 16.2f);

        // A temporary Template-tagged object touches side trigger 2 and is then destroyed.
        // IsTemplate must stay true afterwards, latched rather than following the current overlap.
        var neighbour = new GameObject("Neighbour");
        neighbour.tag = "Template";
        neighbour.AddComponent<BoxCollider>();
        Commands.Touch(room.BlockadeTrigger2.gameObject, neighbour);
        Engine.Frame(Commands.Step);
        Object.Destroy(neighbour);
        Commands.Wait(0.1f);
        Assert.True(room.BlockadeTrigger2.IsTemplate);
        Commands.Touch(room.Trigger4.gameObject, Commands.Find("Player"));
        Commands.Wait(5f);
        // Likewise, Trigger4 stays Close 5 s after the player's touch.
        Assert.True(room.Trigger4.Close);
        // EnemyManager gathers seven targets per StageManager, the start room included.
        Assert.Equal(7 * All<StageManager>().Length, Get<EnemyManager>().Targets.Length);
    }

    [Fact]
    public void AWholeRunFromTheTitleToTheNextLevel()
    {
        // Runs the level-one path with short waits: title, hub, start input on l, the first room
        // fight, the boss room, the elevator room, the exit and back to the hub.
        Load("TitleScreen");
        Click<TitleManager>("PlayButton");
        Click<MidLevelManager>("level1");
        var ui = Get<UIManager>();
        Commands.Hold("l", true);
        Commands.Hold("l", false);
        Assert.True(ui.StartPlayer);
        Commands.Touch("StageEnemies", "Enemy");
        Commands.Wait(1.6f);
        var room = Rooms()[0];
        Commands.Find("Player").transform.position = room.Trigger1.transform.position + Vector3.up * 0.5f;
        Commands.Touch("Player", "Trigger");
        Assert.True(room.Close);
        foreach (var e in EnemiesIn(room)) Kill(e);
        Commands.Wait(2.5f);
        Assert.True(room.Finished && !room.Close);
        // 27 contact passes plus 1 s, then the boss room; 49 s later the elevator room trigger is
        // reported.
        for (int t = 0; t < 27; t++)
        {
            Contacts();
            Commands.Wait(1f);
        }
        Commands.Wait(1f);
        Commands.Touch("BossRoomTrigger", "EmptySpace");
        Commands.Wait(0.1f);
        Contacts();
        Commands.Wait(49f);
        Commands.Touch("ElevatorRoomTrigger", "EmptySpace");
        Commands.Wait(0.1f);
        var exit = All<FinishLevelElevator>()[0];
        Commands.Find("Player").transform.position = exit.transform.position + Vector3.up * 0.5f;
        Commands.Touch("Player", "Elevator");
        Commands.Wait(5.2f);
        Assert.Equal("Mid-Level", Engine.SceneName);
        Engine.Frame(Commands.Step);
        Click<MidLevelManager>("LevelButton");
        // LevelButton must leave Panel2 hidden before level2 is chosen.
        Assert.False(Get<MidLevelManager>().Panel2.activeSelf);
        Click<MidLevelManager>("level2");
        Assert.Equal(("Level", 2), (Engine.SceneName, PlayerPrefs.GetInt("Difficulty")));
    }
}
