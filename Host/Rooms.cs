// The rooms of the "Level" scene: the room prefab that LevelGeneration lays out, the centre room,
// the elevator exit and the UI it finds.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>The sides of a room, 1 to 4: north, east, south, west, one grid cell of 100 away.</summary>
        static readonly Vector3[] Sides = { new Vector3(0, 0, 1), new Vector3(1, 0, 0), new Vector3(0, 0, -1), new Vector3(-1, 0, 0) };

        /// <summary>
        /// The components are added first, then the tag, local position and scale. With trigger
        /// set, an extra BoxCollider trigger is added on top.
        /// </summary>
        static GameObject Place(string name, Transform parent, Vector3 local, Vector3 scale, string tag = "Untagged", bool trigger = true, params System.Type[] components)
        {
            var go = Obj(name, parent, components);
            go.tag = tag;
            go.transform.localPosition = local;
            go.transform.localScale = scale;
            if (trigger) go.AddComponent<BoxCollider>().isTrigger = true;
            return go;
        }

        /// <summary>A room prefab: StageManager on the root and all that it references.</summary>
        static GameObject Room(string name, GameObject elevator, GameObject health, GameObject decoration)
        {
            // Every room prefab's root is tagged Template.
            var room = Prefab(name, "Template", typeof(StageManager));
            var stage = room.GetComponent<StageManager>();
            Transform t = room.transform;
            // CheckBoss is a 90 × 10 × 90 trigger over the room's floor.
            stage.CheckBoss = Place("CheckBoss", t, Vector3.zero, new Vector3(90, 10, 90), "Template");
            stage.CheckBoss1 = Place("CheckBoss1", t, new Vector3(0, 5, 0), new Vector3(90, 10, 90), "Template");
            stage.StageEnemies = Place("StageEnemies", t, new Vector3(0, 16, 0), new Vector3(90, 40, 90), "Untagged", true, typeof(EnemyCheck)).GetComponent<EnemyCheck>();
            // Each side k uses Sides[k - 1]. Along that axis come the trigger at 44, gate 46,
            // wallStopper 47, blockade 48, blockade trigger 60, boss and elevator triggers 90, and
            // the EmptySpace socket at 100. For k = 2 (east), the Trigger sits at (44, 0, 0).
            for (int k = 1; k <= 4; k++)
            {
                Vector3 side = Sides[k - 1];
                var f = typeof(StageManager);
                f.GetField("Trigger" + k).SetValue(stage, Place("Trigger", t, side * 44, Vector3.one * 4, "Untagged", true, typeof(TriggerCheck)).GetComponent<TriggerCheck>());
                f.GetField("Gate" + k).SetValue(stage, Place("Gate" + k, t, side * 46, new Vector3(8, 8, 8), "Untagged", false, typeof(Animator)).GetComponent<Animator>());
                f.GetField("wallStopper" + k).SetValue(stage, Place("wallStopper" + k, t, side * 47, new Vector3(8, 8, 8), "Untagged", false, typeof(BoxCollider)).GetComponent<BoxCollider>());
                f.GetField("BlockadeTrigger" + k).SetValue(stage, Place("BlockadeTrigger", t, side * 60, Vector3.one * 4, "Untagged", true, typeof(BlockadeTrigger)).GetComponent<BlockadeTrigger>());
                f.GetField("Blockade" + k).SetValue(stage, Place("Blockade" + k, t, side * 48, new Vector3(10, 8, 10), "Untagged", false));
                // (side.z, 0, side.x) · 5 shifts the box sideways. North gives AmmoBox1 at (5, 0,
                // 40) and AmmoBox2 at (-5, 0, 40); east gives AmmoBox3 at (40, 0, 5).
                f.GetField("AmmoBox" + (2 * k - 1)).SetValue(stage, Place("AmmoBox" + (2 * k - 1), t, side * 40 + new Vector3(side.z, 0, side.x) * 5, Vector3.one, "Untagged", false));
                f.GetField("AmmoBox" + 2 * k).SetValue(stage, Place("AmmoBox" + 2 * k, t, side * 40 - new Vector3(side.z, 0, side.x) * 5, Vector3.one, "Untagged", false));
                // The boss and elevator triggers share one spot. Both start inactive.
                var boss = Place("BossTrigger" + k, t, side * 90, Vector3.one * 20, "BossRoomTrigger");
                boss.SetActive(false);
                f.GetField("BossTrigger" + k).SetValue(stage, boss);
                var exit = Place("ElevatorTrigger" + k, t, side * 90, Vector3.one * 20, "ElevatorRoomTrigger");
                exit.SetActive(false);
                f.GetField("ElevatorTrigger" + k).SetValue(stage, exit);
                // This EmptySpace socket sits one grid cell away. Rooms later points its Template
                // at the other room prefab.
                Place("EmptySpace", t, side * 100, Vector3.one, "Untagged", true, typeof(EmptySpace));
            }
            // Spawn points spread over the room, targets tagged for EnemyManager.
            foreach (var f in typeof(StageManager).GetFields().Where(f => f.FieldType == typeof(Transform)))
            {
                // Masking off the sign bit keeps n non-negative, so both coordinates fall in -35
                // to 34. For n = 1000: x = 1000 % 70 - 35 = -15 and z = 14 % 70 - 35 = -21. Where
                // string hashes are randomized per process, these spots can differ from run to
                // run.
                int n = f.Name.GetHashCode() & 0x7fffffff;
                var point = Obj(f.Name, t).transform;
                // ElevatorSpawn sits at floor height. Every other point sits at y = 1.
                point.localPosition = new Vector3(n % 70 - 35, f.Name == "ElevatorSpawn" ? 0 : 1, n / 70 % 70 - 35);
                // Only fields whose names start with lowercase "target" get the Target tag.
                if (f.Name.StartsWith("target")) point.gameObject.tag = "Target";
                f.SetValue(stage, point);
            }
            for (int k = 1; k <= 3; k++)
            {
                var spot = Obj("HealthSpawn" + k, t);
                // k = 1, 2, 3 places the spots at x = -30, 0 and 30, all at z = 30.
                spot.transform.localPosition = new Vector3(-30 + 30 * (k - 1), 0.5f, 30);
                typeof(StageManager).GetField("HealthSpawn" + k).SetValue(stage, spot);
            }
            // All six decoration fields share one prefab.
            for (int k = 1; k <= 6; k++) typeof(StageManager).GetField("Decoration" + k).SetValue(stage, decoration);
            // Each enemy goes into the StageManager field with its name, and names without a field
            // are skipped. This only works after EnemyPrefabs has filled Enemies.
            foreach (var (field, enemy) in Enemies) typeof(StageManager).GetField(field)?.SetValue(stage, enemy);
            stage.Elevator = elevator;
            stage.HealthObject = health;
            Fill(room, nameof(BlockadeTrigger.PossibleTemplate));
            return room;
        }

        /// <summary>The level's rooms: two room prefabs whose sockets spawn each other, and the centre room.</summary>
        static void Rooms()
        {
            // The elevator is a 6 × 4 × 6 trigger.
            var elevator = Prefab("Elevator", "Untagged", typeof(FinishLevelElevator), typeof(BoxCollider));
            elevator.GetComponent<BoxCollider>().isTrigger = true;
            elevator.transform.localScale = new Vector3(6, 4, 6);
            var exit = elevator.GetComponent<FinishLevelElevator>();
            exit.Elevator = Obj("Platform", elevator.transform);
            Fill(elevator);
            var health = Prefab("HealthObject", "Untagged", typeof(HealthPickUp), typeof(MeshRenderer), typeof(BoxCollider));
            health.GetComponent<BoxCollider>().isTrigger = true;
            var decoration = Prefab("Decoration", "Untagged");

            // There are two identical room prefabs. Each one's sockets spawn the other.
            var roomA = Room("Template", elevator, health, decoration);
            var roomB = Room("Template", elevator, health, decoration);
            foreach (var socket in Tree(roomA).Select(g => g.GetComponent<EmptySpace>()).Where(s => s != null)) socket.Template = roomB;
            foreach (var socket in Tree(roomB).Select(g => g.GetComponent<EmptySpace>()).Where(s => s != null)) socket.Template = roomA;

            var generator = Add<LevelGeneration>("LevelGenerator");
            generator.tag = "LevelGenerator";
            generator.Template = roomA;
            // The centre room is a copy of roomA at the origin, retagged StartTemplate so it is
            // not tagged Template like the prefab.
            var centre = Object.Instantiate(roomA, Vector3.zero, Quaternion.identity);
            centre.name = "StartRoom";
            centre.tag = "StartTemplate";
            generator.StartPos = centre.transform;
            // A 500 × 10 × 500 trigger at the root, tagged TemplateChecker.
            Place("TemplateChecker", null, Vector3.zero, new Vector3(500, 10, 500), "TemplateChecker");
            Add<EnemyManager>("EnemyManager");

            Obj("Fade", null, typeof(Image)).tag = "Fade";
            var victory = Obj("VictoryText", null, typeof(Text));
            victory.tag = "VictoryText";
            // The victory text and the border start disabled.
            victory.GetComponent<Text>().enabled = false;
            var border = Obj("Border", null, typeof(Image));
            border.tag = "Border";
            border.GetComponent<Image>().enabled = false;
        }
    }
}
