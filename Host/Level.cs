// The "Level" scene, built in code as the scene file and its prefabs would hold it.
using MilkShake;
using MilkShake.Demo;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>The layer of solid ground, in the player's groundMask.</summary>
        public const int GroundLayer = 8;

        /// <summary>
        /// The order matters. Weapons builds the drops and, through EnemyPrefabs, fills Enemies,
        /// and Rooms then reads Enemies when it builds each room.
        /// </summary>
        static void Level()
        {
            var ground = Obj("Ground", null, typeof(BoxCollider));
            // Layer 8 matches the groundMask below: 1 << 8 = 256.
            ground.layer = GroundLayer;
            ground.tag = "Ground";
            // The centre at y = -0.5 with a height of 1 puts the top surface at y = 0.
            ground.transform.position = new Vector3(0, -0.5f, 0);
            ground.transform.localScale = new Vector3(1000, 1, 1000);

            var player = Obj("Player", null, typeof(FirstPersonController), typeof(CharacterController), typeof(CapsuleCollider));
            player.tag = "Player";
            // The player stands at y = 0.5 and its groundCheck sits 0.5 lower, so the check lands
            // on y = 0, the ground's top.
            player.transform.position = new Vector3(0, 0.5f, 0);
            var fpc = player.GetComponent<FirstPersonController>();
            fpc.controller = player.GetComponent<CharacterController>();
            fpc.PlayerCollider = player.GetComponent<CapsuleCollider>();
            fpc.groundCheck = Obj("groundCheck", player.transform).transform;
            fpc.groundCheck.localPosition = new Vector3(0, -0.5f, 0);
            fpc.groundMask = new LayerMask { value = 1 << GroundLayer };
            fpc.shakePreset = new ShakePreset { name = "Walking", ShakeType = ShakeType.Sustained, Strength = 0.2f, Roughness = 3f, FadeIn = 0.2f, FadeOut = 0.5f };

            // The camera is a child of the player, 0.6 above its origin. MouseLook gets the
            // player's transform as the body it turns.
            var camera = Obj("Camera", player.transform, typeof(MouseLook), typeof(Shaker));
            camera.tag = "Camera";
            camera.transform.localPosition = new Vector3(0, 0.6f, 0);
            camera.GetComponent<MouseLook>().playerBody = player.transform;

            var health = Obj("PlayerHealthBar", null, typeof(Slider));
            health.tag = "PlayerHealthBar";
            fpc.slider = health.GetComponent<Slider>();

            var ui = Add<UIManager>("UIManager");
            ui.tag = "UIManager";
            // The UIManager slider runs from 0 to 100.
            ui.slider = Range(Obj("slider", ui.transform, typeof(Slider)), 0, 100).GetComponent<Slider>();
            ui.Panel = Obj("Panel", ui.transform, typeof(Image));
            ui.ElevatorFloor = Obj("ElevatorFloor");
            // The ElevatorFloor sits at y = 3.
            ui.ElevatorFloor.transform.position = new Vector3(0, 3, 0);
            ui.CrossHair = Obj("CrossHair", ui.transform);
            // The crosshair starts inactive.
            ui.CrossHair.SetActive(false);

            var powerUps = Add<PowerUpManager>("PowerUpsManager");
            powerUps.gameObject.AddComponent<Canvas>();
            powerUps.tag = "PowerUpsManager";
            powerUps.Panel = Obj("Panel", powerUps.transform, typeof(Image));
            powerUps.SensitivityValue = camera.GetComponent<MouseLook>();
            // Weapons must come before Rooms, since the enemies it registers are copied into each
            // room's StageManager fields.
            Weapons(camera.transform, powerUps, ui);
            Rooms();
            Fill(null, nameof(BlockadeTrigger.PossibleTemplate));
            // The soundtracks are copied from the player after the Fill calls above, so they take
            // fpc's values as those calls leave them.
            powerUps.Soundtrack1 = fpc.SoundTrack1;
            powerUps.Soundtrack2 = fpc.SoundTrack2;
            powerUps.Soundtrack3 = fpc.SoundTrack3;
            powerUps.Soundtrack4 = fpc.SoundTrack4;
            // powerUps.slider, slider2 and slider3 must be set by now, or s.gameObject throws.
            // Each is given the range 0 to 10.
            foreach (var s in new[] { powerUps.slider, powerUps.slider2, powerUps.slider3 }) Range(s.gameObject, 0, 10);

            Add<MiniMap>("MapCamera");
        }

        /// <summary>The drops that enemies leave: an ammo pickup and a cash bag.</summary>
        static GameObject ammoPrefab, cashPrefab;

        /// <summary>A prefab: kept out of the scene, with these components, its fields filled.</summary>
        public static GameObject Prefab(string name, string tag, params System.Type[] components)
        {
            // The tag is set before the components are added, in the order given.
            var go = Engine.Prefab(name);
            go.tag = tag;
            foreach (var t in components) go.AddComponent(t);
            return go;
        }

        /// <summary>A shot: its script, a mesh, a sphere collider and, for one that is pushed, a body.</summary>
        static GameObject Projectile<T>(string name, string tag, bool body, float scale = 0.2f) where T : MonoBehaviour
        {
            // Player shots use the default scale of 0.2.
            var p = Prefab(name, tag, typeof(T), typeof(MeshRenderer), typeof(SphereCollider));
            if (body) p.AddComponent<Rigidbody>();
            p.transform.localScale = Vector3.one * scale;
            // If T declares RB or Mesh, that field gets p's component of the field's type. RB is
            // null for a shot built without a body. When the field is missing, ?. skips the whole
            // call, including field.FieldType.
            foreach (var f in new[] { "RB", "Mesh" })
            {
                var field = typeof(T).GetField(f);
                field?.SetValue(p.GetComponent<T>(), p.GetComponent(field.FieldType));
            }
            // The shot gets whatever hitShake holds at the time it is built.
            typeof(T).GetField("shakePreset")?.SetValue(p.GetComponent<T>(), hitShake);
            Fill(p);
            return p;
        }

        static void Weapons(Transform camera, PowerUpManager powerUps, UIManager ui)
        {
            // The guns sit under the camera, so they follow the view.
            var guns = Obj("GunsManager", camera);
            guns.tag = "GunsManager";
            guns.transform.localPosition = new Vector3(0.3f, -0.3f, 0.6f);
            var spawner = guns.AddComponent<BulletSpawner>();
            spawner.recoil = guns.AddComponent<GunRecoil>();
            spawner.PowerUps = powerUps;
            spawner.UIManager = ui;
            // Bullet and MissleBullet share the Bullet script and differ only by tag.
            spawner.Bullet = Projectile<Bullet>("Bullet", "Bullet", true);
            spawner.MissleBullet = Projectile<Bullet>("MissleBullet", "Rocket", true);
            spawner.MiniGunBullet = Projectile<MiniGunBullet>("MiniGunBullet", "MiniGunBullet", true);
            // The flame and electricity shots get no Rigidbody.
            spawner.FlameThrowerBullet = Projectile<FlameThrowerBullet>("FlameThrowerBullet", "FlameThrowerBullet", false);
            spawner.ElectricityBullet = Projectile<ElectricityGunBullet>("ElectricityBullet", "ElectricityGunBullet", false);
            spawner.DoubleBarrelBullet = Projectile<DoubleBarrelBullet>("DoubleBarrelBullet", "DoubleBarrelBullet", true);
            // The pellet is pushed along its negative forward, so the prefab faces back toward the shooter.
            spawner.DoubleBarrelBullet.transform.rotation = Quaternion.Euler(0, 180, 0);
            string[] points = { "BulletSpawn", "BulletSpawn1", "BulletSpawn2", "RocketSpawn", "RocketSpawn1", "RocketSpawn2", "FlameTarget", "ElectricityTarget",
                "DoubleBarrelTarget1", "DoubleBarrelTarget2", "MiniGunTarget1", "MiniGunTarget2", "MiniGunTarget3" };
            for (int i = 0; i < points.Length; i++)
            {
                var point = Obj(points[i], guns.transform).transform;
                // i % 3 - 1 cycles -1, 0, 1, so x is -0.1, 0 or 0.1 and z is always 0.5. For
                // example, i = 4 (RocketSpawn1) gives x = 0.
                point.localPosition = new Vector3((i % 3 - 1) * 0.1f, 0, 0.5f);
                typeof(BulletSpawner).GetField(points[i]).SetValue(spawner, point);
            }

            // The ammo pickup is tagged ChainGunBullet.
            ammoPrefab = Prefab("AmmoPickUp", "ChainGunBullet", typeof(AmmoPickUps), typeof(MeshRenderer), typeof(BoxCollider));
            ammoPrefab.GetComponent<BoxCollider>().isTrigger = true;
            cashPrefab = Prefab("Money", "Untagged", typeof(Money), typeof(MeshRenderer), typeof(BoxCollider));
            cashPrefab.GetComponent<BoxCollider>().isTrigger = true;
            Fill(cashPrefab);
            // This runs after both drop prefabs exist, because Enemy assigns them to each enemy's
            // Ammo and Cash.
            EnemyPrefabs();
            // Instantiate names a copy with "(Clone)". The rename gives these scene pickups the
            // plain prefab name.
            Object.Instantiate(ammoPrefab, new Vector3(5, 0.5f, 5), Quaternion.identity).name = "AmmoPickUp";
            Object.Instantiate(cashPrefab, new Vector3(-5, 0.5f, 5), Quaternion.identity).name = "Money";
        }
    }
}
