// The enemy prefabs of the "Level" scene, and what they fire or drop.
using System;
using System.Collections.Generic;
using System.Reflection;
using MilkShake;
using MilkShake.Demo;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>The enemy prefabs by name, as StageManager's fields name them.</summary>
        public static readonly Dictionary<string, GameObject> Enemies = new Dictionary<string, GameObject>();

        /// <summary>
        /// The shake preset for enemy shots. EnemyPrefabs sets it first, before any Attack call,
        /// because Projectile copies it into each shot whose script has a public shakePreset field.
        /// </summary>
        static ShakePreset hitShake;

        /// <summary>
        /// An enemy: its script, tag "Enemy", agent, animator, capsule and body on the root, whose
        /// localScale.x tells StageManager its type; cash and ammo as drops; a health bar as wide as its HP.
        /// </summary>
        static GameObject Enemy<T>(string name, float scale, Action<T> attacks) where T : MonoBehaviour
        {
            // T is added first, then the agent, animator, capsule and body, all on the root. The
            // rest of this method wires them up through T's fields.
            var e = Prefab(name, "Enemy", typeof(T), typeof(NavMeshAgent), typeof(Animator), typeof(CapsuleCollider), typeof(Rigidbody));
            // Each enemy gets a different uniform scale (0.5, 1, 0.6, 1.05, 1.5, 2, 1.99, 0.75, 3,
            // 1.01, 1.55). Close pairs such as Blaster 1 and RobotBoss 1.01 still differ, so
            // localScale.x names one enemy type.
            e.transform.localScale = Vector3.one * scale;
            var script = e.GetComponent<T>();
            // Ammo and Cash get the drop prefabs. Any other public field typed as a Component gets
            // the root's own component of that type, if the root has one. Transform fields are
            // skipped because every object has a Transform, which would point each aim point at
            // the root itself.
            foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                // ammoPrefab and cashPrefab must exist already. Weapons builds them before it
                // calls EnemyPrefabs.
                if (f.Name == "Ammo") f.SetValue(script, ammoPrefab);
                else if (f.Name == "Cash") f.SetValue(script, cashPrefab);
                else if (f.FieldType != typeof(Transform) && typeof(Component).IsAssignableFrom(f.FieldType) && e.GetComponent(f.FieldType) is Component own)
                    f.SetValue(script, own);
            }
            // attacks runs after the automatic wiring, so it can overwrite those fields. It also
            // runs before the HP and slider pass below.
            attacks(script);
            Fill(e);
            // HP is looked up whether public or not. If T has no HP field, hp is null and the next
            // line throws.
            var hp = typeof(T).GetField("HP", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            // Convert.ToSingle accepts HP declared as an int or as a float.
            float max = Convert.ToSingle(hp.GetValue(script));
            // Any public field that holds a Slider at this point becomes a full bar sized to HP.
            // For HP 300, that is maxValue 300 and value 300.
            foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (f.GetValue(script) is Slider bar) { bar.maxValue = max; bar.value = max; }
            // The key is the enemy's name. Room sets each StageManager field that has the same
            // name, so these names must match those fields. Building the same name again replaces
            // the entry.
            Enemies[name] = e;
            return e;
        }

        /// <summary>What an enemy fires or drops on the player: a trigger with its damage script.</summary>
        static GameObject Attack<T>(string name, bool body = false, string tag = "Untagged") where T : MonoBehaviour
        {
            // Enemy attacks use scale 1, where player shots default to 0.2.
            var d = Projectile<T>(name, tag, body, 1f);
            d.GetComponent<SphereCollider>().isTrigger = true;
            return d;
        }

        static void EnemyPrefabs()
        {
            hitShake = new ShakePreset { name = "Hit", ShakeType = ShakeType.OneShot, Strength = 0.5f, Roughness = 8f, FadeIn = 0.05f, FadeOut = 0.4f };
            // The sentry prefab is kept because the Builder and the RobotBoss both spawn it.
            var sentry = Enemy<EnemySentry>("Sentry", 0.5f, s =>
            {
                s.Bullet = Attack<DamageToPlayerSentry>("SentryBullet", true);
                // Nine empty slots.
                s.BulletList = new GameObject[9];
            });
            Enemy<EnemyScript>("Blaster", 1f, s => s.Bullet = Attack<DamageToPlayerEnemy>("EnemyBullet", true));
            Enemy<RobotEnemy>("Robot", 0.6f, s =>
            {
                s.DamageSphere = Attack<DamageToPlayerRobot>("RobotDamageSphere");
                s.DamageSphereTrigger = Attack<DamageToPlayerRobotTrigger>("RobotDamageSphereTrigger");
            });
            Enemy<HazmatMelee>("HazmatM", 1.05f, s =>
            {
                s.DamageSphere = Attack<DamageToPlayerHazmatMelee>("HazmatDamageSphere");
                s.DamageSphereTrigger = Attack<DamageToPlayerHazmatMeleeTrigger>("HazmatDamageSphereTrigger");
            });
            // One laser prefab is shared by the Eye, the RobotBoss and the Pyro, where it serves
            // as the Pyro's DamageSphere.
            var laser = Attack<DamageToPlayerEye>("Laser");
            Enemy<EyeEnemy>("Eye", 1.5f, s =>
            {
                s.DamageToPlayer = laser;
                // The Eye's parent field is a Transform. The aim points are built under it.
                s.parent = Obj("parent", s.transform).transform;
                Aim(s, s.parent, "TargetGameObjectRotation");
            });
            Enemy<Brawler>("Brawler", 2f, s => s.DamageSphere = Attack<DamageToPlayerBrawler>("BrawlerDamageSphere"));
            Enemy<EnemyMissle>("Missle", 1.99f, s => s.Missle = Attack<DamageToPlayerMissle>("EnemyMissleShot", true));
            // The Builder references the sentry enemy prefab built above, not a separate shot.
            Enemy<EnemyBuilder>("Builder", 0.75f, s => s.Sentry = sentry);
            Enemy<BossSoldier>("SoldierBoss", 3f, s =>
            {
                s.Bullet = Attack<DamageToPlayerBulletBoss>("BossBullet", true);
                s.StompSphere = Attack<DamageToPlayerBossSoldier>("StompSphere");
                s.StompSphereCollider = Attack<DamageToPlayerBossSoldierCollider>("StompSphereCollider");
                // The boss missile is built with Prefab, not Enemy. It never enters Enemies and
                // gets no HP bar pass.
                s.Missle = Prefab("BossMissle", "Untagged", typeof(MisslesBoss), typeof(MeshRenderer), typeof(SphereCollider), typeof(Rigidbody));
                var missle = s.Missle.GetComponent<MisslesBoss>();
                // The missile's damage trigger carries the tag "SingleMissle", where the other
                // attacks stay Untagged.
                missle.DamageToPlayer = Attack<DamageToPlayerBossSoldier>("MissleDamage", false, "SingleMissle");
                missle.DamageToPlayerCollider = Attack<DamageToPlayerBossSoldierCollider>("MissleDamageCollider");
                Fill(s.Missle);
                // The arena's thirteen spots, a ring of 35 around the boss: each is a missile's spawn, its marker and a run's goal.
                s.TransformsParent = Obj("TransformsParent", s.transform);
                // Worked example: angle = k·2π/13, so k = 1 gives about 0.483 rad and a position
                // of roughly (16.3, 0, 31.0). k = 13 gives 2π, which is (0, 0, 35).
                for (int k = 1; k <= 13; k++)
                {
                    var spot = Obj("Spot" + k, s.TransformsParent.transform, typeof(MeshRenderer));
                    float angle = k * 2 * MathF.PI / 13;
                    spot.transform.position = new Vector3(35 * MathF.Sin(angle), 0, 35 * MathF.Cos(angle));
                    // BossSoldier must declare public fields Spawn1…Spawn13 and Target1…Target13.
                    // A missing one makes GetField return null, and SetValue then throws.
                    typeof(BossSoldier).GetField("Spawn" + k).SetValue(s, spot.transform);
                    typeof(BossSoldier).GetField("Target" + k).SetValue(s, spot.GetComponent<MeshRenderer>());
                }
            });
            // Scale 1.01 keeps the RobotBoss apart from the Blaster's 1.
            Enemy<RobotBossHead>("RobotBoss", 1.01f, s =>
            {
                s.Sentry = sentry;
                s.DamageToPlayer = laser;
                s.Bullet = Attack<DamageToPlayerBulletBoss>("RobotBossBullet", true);
                // Here parent is a GameObject field, unlike the Eye's Transform, so Aim is given
                // its transform.
                s.parent = Obj("parent", s.transform);
                Aim(s, s.parent.transform, "TargetGameObjectRotation1", "TargetGameObjectRotation2", "TargetGameObjectRotation3",
                    "TargetGameObjectRotation4", "TargetGameObjectRotation5", "TargetGameObjectRotation6", "BulletSpawn1", "BulletSpawn2", "Target1", "Target2");
            });
            Enemy<LastBoss>("Pyro", 1.55f, s => s.DamageSphere = laser);

            // The boss bars are root scene objects, not prefab parts.
            BossBar("SoldierHealthBar", typeof(Image));
            BossBar("SoldierHealthBarFill", typeof(Image));
            BossBar("SoldierText", typeof(Text));
            // The soldier boss bar runs from 0 to 12000 and starts full. The robot boss bar below
            // does the same with 30000.
            Range(BossBar("SoldierHealthBarSlider", typeof(Slider)), 0, 12000).GetComponent<Slider>().value = 12000;
            BossBar("RobotBossHealthBar", typeof(Image));
            BossBar("RobotBossHealthFill", typeof(Image));
            Range(BossBar("RobotBossHealthBarSlider", typeof(Slider)), 0, 30000).GetComponent<Slider>().value = 30000;
        }

        /// <summary>The points that aim an enemy's shots, built under the part of it that turns toward the player.</summary>
        static void Aim(MonoBehaviour enemy, Transform turning, params string[] fields)
        {
            // Each name must be a public field on the enemy's type. Each point is a child of the
            // turning part, so it turns with it.
            foreach (var name in fields)
            {
                var f = enemy.GetType().GetField(name);
                var point = Obj(name, turning);
                // A Transform field gets the point's transform and any other field gets the
                // GameObject. The object cast lets both arms of the conditional share one type.
                f.SetValue(enemy, f.FieldType == typeof(Transform) ? point.transform : (object)point);
            }
        }

        /// <summary>A boss health bar part: a scene object found by its tag, hidden until its boss wakes.</summary>
        static GameObject BossBar(string tag, Type part)
        {
            // There is no parent, so the part sits at the scene root. Its tag is the same as its
            // name.
            var go = Obj(tag, null, part);
            go.tag = tag;
            // Images and Text start disabled. A Slider stays enabled.
            if (go.GetComponent(part) is Behaviour b && !(b is Slider)) b.enabled = false;
            return go;
        }
    }
}
