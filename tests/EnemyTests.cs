/*
 * xUnit tests that check how enemies attack, take damage, burn, shock, drop pickups and die, using
 * the helpers inherited from Game and the Host commands. Each test first calls Level with settings
 * such as Difficulty and upgrade levels, then places an enemy with Wake. Time moves forward
 * through Engine.Frame and Commands.Wait, and shots reach their targets through Commands.Touch and
 * Commands.Hit. Results are read back through All, Get, tag lookups and reflection on public and
 * private fields. Tests that depend on rolls call Random.InitState first, so the same seeds give
 * the same outcomes from run to run.
 */
using System;
using Random = UnityEngine.Random;
using System.Linq;
using Host;
using MilkShake.Demo;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Level, Wake, Appears, All and Get are not declared here, so they come from the Game base class.
/// </summary>
public class EnemyTests : Game
{
    /// <summary>
    /// The slider is looked up again on every read and never cached, so each test reads the object
    /// that exists at that moment.
    /// </summary>
    static Slider PlayerHealth => GameObject.FindGameObjectWithTag("PlayerHealthBar").GetComponent<Slider>();

    /// <summary>
    /// Each row names an enemy, the z distance it is woken at, the seconds allowed and the
    /// component whose appearance counts as its attack. The bosses have several rows because they
    /// have several attacks, and the Builder's attack counts as an EnemySentry appearing.
    /// </summary>
    [Theory]
    [InlineData("Blaster", 20f, 3f, typeof(DamageToPlayerEnemy))]
    [InlineData("Sentry", 20f, 3f, typeof(DamageToPlayerSentry))]
    [InlineData("Robot", 20f, 3f, typeof(DamageToPlayerRobotTrigger))]
    [InlineData("HazmatM", 20f, 4f, typeof(DamageToPlayerHazmatMeleeTrigger))]
    [InlineData("Eye", 20f, 6f, typeof(DamageToPlayerEye))]
    [InlineData("Brawler", 40f, 8f, typeof(DamageToPlayerBrawler))]
    [InlineData("Missle", 20f, 9f, typeof(DamageToPlayerMissle))]
    [InlineData("Builder", 20f, 4f, typeof(EnemySentry))]
    [InlineData("SoldierBoss", 20f, 2f, typeof(DamageToPlayerBulletBoss))]
    [InlineData("SoldierBoss", 5f, 4f, typeof(DamageToPlayerBossSoldier))]
    [InlineData("SoldierBoss", 20f, 2f, typeof(MisslesBoss))]
    [InlineData("RobotBoss", 20f, 2f, typeof(DamageToPlayerBulletBoss))]
    [InlineData("RobotBoss", 20f, 6f, typeof(DamageToPlayerEye))]
    [InlineData("RobotBoss", 20f, 30f, typeof(EnemySentry))]
    [InlineData("Pyro", 20f, 3f, typeof(DamageToPlayerEye))]
    public void EachEnemyAttacksOnceWoken(string enemy, float distance, float seconds, Type attack)
    {
        Level(("Difficulty", 1));
        var e = Wake(enemy, new Vector3(0, 1, distance));
        Assert.True(Appears(seconds, attack));
        // The melee enemies must also have closed in by more than 5 units on z: woken at z = 20, a
        // Robot has to end below z = 15.
        if (enemy == "Robot" || enemy == "HazmatM" || enemy == "Brawler")
            Assert.True(e.transform.position.z < distance - 5f);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void EyeLasersAndRobotBossBulletsHeadForThePlayer()
    {
        Level(("Difficulty", 1));
        var player = Commands.Find("Player").transform;
        var eye = Wake("Eye", new Vector3(20, 1, 0));
        Assert.True(Appears(6f, typeof(DamageToPlayerEye)));
        var laser = All<DamageToPlayerEye>()[0].transform;
        // Both vectors have unit length, so a distance under 0.3 allows about 17 degrees between
        // the laser's heading and the direction to the player (2·sin(θ/2) < 0.3).
        Assert.True(Vector3.Distance(laser.forward, (player.position - eye.transform.position).normalized) < 0.3f);
        UnityEngine.Object.Destroy(eye);

        var boss = Wake("RobotBoss", new Vector3(0, 1, 30));
        Assert.True(Appears(2f, typeof(DamageToPlayerBulletBoss)));
        // Bullets are aimed by their Rigidbody velocity, so the test checks the velocity's
        // direction and not the transform's forward.
        var bullet = All<DamageToPlayerBulletBoss>()[0].GetComponent<Rigidbody>();
        Assert.True(Vector3.Distance(bullet.velocity.normalized, (player.position - boss.transform.position).normalized) < 0.3f);
    }

    [Fact]
    public void SoldierBossMisslesFallOnTheArenasSpotsAndNinetyDamageSendsItRunning()
    {
        Level(("Difficulty", 1));
        var soldier = Wake("SoldierBoss", new Vector3(0, 1, 40));
        Assert.True(Appears(2f, typeof(MisslesBoss)));
        // Every MisslesBoss object must land between 30 and 40 units from the soldier, which was
        // woken at z = 40.
        Assert.All(All<MisslesBoss>(), m => Assert.InRange(Vector3.Distance(m.transform.position, soldier.transform.position), 30f, 40f));
        // Each hit uses a fresh copy of the MissleBullet prefab placed on the soldier. After one
        // second the soldier must be more than 10 units from where it woke.
        for (int i = 0; i < 9; i++)
            Commands.Hit(UnityEngine.Object.Instantiate(Get<BulletSpawner>().MissleBullet, soldier.transform.position, Quaternion.identity), soldier);
        Commands.Wait(1f);
        Assert.True(Vector3.Distance(soldier.transform.position, new Vector3(0, 1, 40)) > 10f);
    }

    [Fact]
    public void ProjectilesDealTheDamageOfTheirUpgradeLevel()
    {
        // Upgrade levels decide the damage each shot is expected to do below. For example,
        // RocketDamage 3 gives 10 per rocket and FlameDamage 2 gives 14. ElectricityBullet has no
        // upgrade key here and is expected to do 15.
        Level(("Difficulty", 5), ("RocketDamage", 3), ("MiniDamage", 1), ("FlameDamage", 2), ("DoubleDamage", 3));
        var blaster = Wake("Blaster", new Vector3(0, 1, 30)).GetComponent<EnemyScript>();
        var guns = Get<BulletSpawner>();
        int hp = blaster.HP;
        // The shot spawns one unit in front of the blaster and is renamed so that Commands can
        // find it by name. Trigger shots go through Touch and the others through Hit. hp is
        // captured, so each call takes away from a running total: 1 + 10 + 8 + 14 + 15 + 25 leaves
        // the blaster 73 below its start, and both HP and the slider must follow every step.
        void Shot(GameObject prefab, bool trigger, int damage)
        {
            var shot = UnityEngine.Object.Instantiate(prefab, new Vector3(0, 1, 29), Quaternion.identity);
            shot.name = prefab.name + "Shot";
            if (trigger) Commands.Touch(shot.name, blaster.name); else Commands.Hit(shot.name, blaster.name);
            hp -= damage;
            Assert.Equal(hp, blaster.HP);
            Assert.Equal(hp, blaster.slider.value);
        }
        Shot(guns.Bullet, false, 1);
        Shot(guns.MissleBullet, false, 10);
        Shot(guns.MiniGunBullet, false, 8);
        Shot(guns.FlameThrowerBullet, true, 14);
        Shot(guns.ElectricityBullet, true, 15);
        Shot(guns.DoubleBarrelBullet, true, 25);
        Assert.True(blaster.Hurt.isPlaying);
    }

    [Fact]
    public void FlameAndTeslaHitsBurnAndShockOverTime()
    {
        Level(("Difficulty", 5));
        var blaster = Wake("Blaster", new Vector3(0, 1, 30)).GetComponent<EnemyScript>();
        var guns = Get<BulletSpawner>();
        UnityEngine.Object.Instantiate(guns.FlameThrowerBullet).name = "FlameShot";
        Commands.Touch("FlameShot", blaster.name);
        // At Difficulty 5 the blaster starts with 300 HP, and a flame shot with no upgrade takes 8
        // at once.
        Assert.Equal(300 - 8, blaster.HP);
        Commands.Wait(2f);
        // Burn ticks take 5 each, and 2 seconds holds 3 or 4 of them depending on where they fall.
        // That gives the window 272..277.
        Assert.InRange(blaster.HP, 300 - 8 - 5 * 4, 300 - 8 - 5 * 3);
        Assert.True(blaster.BurnEffect.isPlaying);
        // Nine seconds after the flame hit the burn effect must have stopped, and the next second
        // must not lower HP any further.
        Commands.Wait(7f);
        Assert.False(blaster.BurnEffect.isPlaying);
        int burnt = blaster.HP;
        Commands.Wait(1f);
        Assert.Equal(burnt, blaster.HP);
        UnityEngine.Object.Instantiate(guns.ElectricityBullet).name = "Bolt";
        Commands.Touch("Bolt", blaster.name);
        Commands.Wait(2f);
        // A bolt takes 15 at once and then 10 per tick, again 3 or 4 ticks in 2 seconds.
        Assert.InRange(blaster.HP, burnt - 15 - 10 * 4, burnt - 15 - 10 * 3);
    }

    [Fact]
    public void RobotBossBurnsShocksAndCountsARocketOnce()
    {
        Level(("Difficulty", 5));
        var boss = Wake("RobotBoss", new Vector3(0, 1, 30)).GetComponent<RobotBossHead>();
        var bar = GameObject.FindGameObjectWithTag("RobotBossHealthBarSlider").GetComponent<Slider>();
        var guns = Get<BulletSpawner>();
        UnityEngine.Object.Instantiate(guns.MissleBullet).name = "Rocket";
        Commands.Touch("Rocket", boss.name);
        // A single Touch from a rocket takes 7 off the boss's 30000 bar, so a rocket counts only
        // once.
        Assert.Equal(30000f - 7, bar.value);
        UnityEngine.Object.Instantiate(guns.ElectricityBullet).name = "Bolt";
        Commands.Touch("Bolt", boss.name);
        Commands.Wait(2.1f);
        Assert.InRange(bar.value, 30000f - 7 - 15 - 10 * 4, 30000f - 7 - 15 - 10 * 3);
        float shocked = bar.value;
        UnityEngine.Object.Instantiate(guns.FlameThrowerBullet).name = "FlameShot";
        Commands.Touch("FlameShot", boss.name);
        Commands.Wait(1.1f);
        Assert.True(boss.BurnEffect.isPlaying && boss.ElectricEffect.isPlaying);
        // After the flame shot, 1.1 seconds should hold the flame's 8 plus two shock ticks of 10
        // and two burn ticks of 5, which is 38 in all. The ±10 allows for where the ticks fall.
        Assert.InRange(bar.value, shocked - 8 - 2 * 10 - 2 * 5 - 10, shocked - 8 - 2 * 10 - 2 * 5 + 10);
    }

    [Fact]
    public void RobotBossCannotBeHurtWhileASentryStands()
    {
        Level(("Difficulty", 5));
        var boss = Wake("RobotBoss", new Vector3(0, 1, 30)).GetComponent<RobotBossHead>();
        var bar = GameObject.FindGameObjectWithTag("RobotBossHealthBarSlider").GetComponent<Slider>();
        // The test waits up to 30 seconds for a sentry to exist. While it stands, a rocket hit
        // must leave the bar at the full 30000.
        Assert.True(Appears(30f, typeof(EnemySentry)));
        UnityEngine.Object.Instantiate(Get<BulletSpawner>().MissleBullet).name = "Rocket";
        Commands.Hit("Rocket", boss.name);
        Assert.Equal(30000f, bar.value);
    }

    [Fact]
    public void AtNoHealthAnEnemyDiesDropsByItsRollAndIsDestroyed()
    {
        var drops = new System.Collections.Generic.List<(int cash, int ammo)>();
        // Eight seeded runs. Seeding right before HP is set to 0 fixes each death's roll.
        for (int seed = 1; seed <= 8; seed++)
        {
            Level(("Difficulty", 5));
            var blaster = Wake("Blaster", new Vector3(0, 1, 30)).GetComponent<EnemyScript>();
            int cash = All<Money>().Length, ammo = All<AmmoPickUps>().Length;
            Random.InitState(seed);
            blaster.HP = 0;
            Engine.Frame(Commands.Step);
            Assert.True(blaster.BloodSplatter.isPlaying && blaster.BloodSplatterAudio.isPlaying);
            Assert.False(blaster.GetComponent<CapsuleCollider>().enabled);
            // The change in Money and AmmoPickUps counts during the death frame is that run's
            // drop.
            drops.Add((All<Money>().Length - cash, All<AmmoPickUps>().Length - ammo));
            Commands.Wait(1f);
            // The engine's Object equality treats a destroyed object as null, so this checks that
            // the blaster was destroyed within the second.
            Assert.True(blaster == null);
        }
        // Each death drops at most one cash and gives ammo only together with cash. Across the
        // seeds, all three outcomes (nothing, cash only, cash and ammo) must occur.
        Assert.All(drops, d => Assert.True(d.ammo <= d.cash && d.cash <= 1));
        Assert.Contains((0, 0), drops);
        Assert.Contains((1, 0), drops);
        Assert.Contains((1, 1), drops);
    }

    [Fact]
    public void ABrawlerChargesAtWhereThePlayerStandsNow()
    {
        Level(("Difficulty", 1));
        var player = Commands.Find("Player").transform;
        player.position = new Vector3(20, 0.5f, 0);
        var agent = Wake("Brawler", new Vector3(20, 1, 40)).GetComponent<UnityEngine.AI.NavMeshAgent>();
        bool charged = false;
        for (float t = 0; t < 3f; t += Commands.Step)
        {
            Engine.Frame(Commands.Step);
            // A speed of exactly 50 marks a charging frame. On every such frame the destination
            // must be within 1 unit of where the player stands at that moment.
            if (agent.speed != 50) continue;
            charged = true;
            Assert.True(Vector3.Distance(agent.destination, player.position) < 1f);
        }
        Assert.True(charged);
    }

    [Theory]
    [InlineData(3, 300f)]
    [InlineData(8, 800f)]
    [InlineData(10, 1200f)]
    public void ABrawlersHealthFollowsTheLevel(int level, float hp)
    {
        Level(("Difficulty", level));
        var brawler = Wake("Brawler", new Vector3(0, 1, 200)).GetComponent<Brawler>();
        // The rows give 300, 800 and 1200 HP for levels 3, 8 and 10, so health is not a fixed
        // amount per level up to 10. The slider's maximum must match the HP.
        Assert.Equal((hp, hp), (brawler.HP, brawler.slider.maxValue));
    }

    [Theory]
    [InlineData("Brawler")]
    [InlineData("SoldierBoss")]
    [InlineData("RobotBoss")]
    [InlineData("Pyro")]
    [InlineData("Blaster")]
    [InlineData("Missle")]
    [InlineData("Sentry")]
    [InlineData("Builder")]
    [InlineData("Eye")]
    [InlineData("HazmatM")]
    [InlineData("Robot")]
    public void ABurnOrShockLitAfterTheLastOneEndedLastsItsFullTime(string enemy)
    {
        Level(("Difficulty", 1));
        var e = Wake(enemy, new Vector3(0, 1, 200));
        // The first MonoBehaviour on each enemy is taken to hold HP, BurnEffect and
        // ElectricEffect.
        var script = e.GetComponents<MonoBehaviour>()[0];
        var hp = script.GetType().GetField("HP", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        // HP may be an int or a float field, public or private. Convert.ChangeType turns 100000
        // into the field's own type, so the enemy survives every tick.
        hp.SetValue(script, Convert.ChangeType(100000, hp.FieldType));
        var burn = (ParticleSystem)script.GetType().GetField("BurnEffect").GetValue(script);
        var shock = (ParticleSystem)script.GetType().GetField("ElectricEffect").GetValue(script);
        var guns = Get<BulletSpawner>();
        void Light()
        {
            Commands.Touch(UnityEngine.Object.Instantiate(guns.FlameThrowerBullet), e);
            Commands.Touch(UnityEngine.Object.Instantiate(guns.ElectricityBullet), e);
            Engine.Frame(Commands.Step);
        }
        Commands.Wait(0.3f);
        Light();
        // 10.5 seconds after the first lighting both effects must have ended. A second lighting
        // must then still be playing 2 seconds later, so an old timer must not cut it short.
        Commands.Wait(10.5f);
        Assert.False(burn.isPlaying || shock.isPlaying);
        Light();
        Commands.Wait(2f);
        Assert.True(burn.isPlaying && shock.isPlaying);
    }

    [Theory]
    [InlineData("SoldierBoss")]
    [InlineData("RobotBoss")]
    public void BossShotsFlyAsFastAtAnyFrameRate(string boss)
    {
        var shot = typeof(DamageToPlayerBulletBoss);
        float Speed(float step)
        {
            Level(("Difficulty", 1));
            Wake(boss, new Vector3(0, 1, 20));
            // Frames of the given step run until some Rigidbody carries DamageToPlayerBulletBoss,
            // or until 3 seconds pass.
            for (float t = 0; t < 3f && All<Rigidbody>().All(b => b.gameObject.GetComponent(shot) == null); t += step) Engine.Frame(step);
            return All<Rigidbody>().First(b => b.gameObject.GetComponent(shot) != null).velocity.magnitude;
        }
        // Speeds at 30 and 120 frames per second must agree when both are rounded to one decimal
        // place.
        Assert.Equal(Speed(1f / 30f), Speed(1f / 120f), 1);
    }

    [Theory]
    [InlineData("Builder")]
    [InlineData("Sentry")]
    [InlineData("Eye")]
    public void AFallenEnemyDropsCashOrAmmoByItsRoll(string enemy)
    {
        var drops = new System.Collections.Generic.List<(int cash, int ammo)>();
        for (int seed = 1; seed <= 10; seed++)
        {
            Level(("Difficulty", 1));
            // Here the seed is set before Wake, with each seed a multiple of 7919.
            Random.InitState(seed * 7919);
            var e = Wake(enemy, new Vector3(0, 1, 200));
            int cash = All<Money>().Length, ammo = All<AmmoPickUps>().Length;
            Commands.Wait(0.3f);
            var script = e.GetComponents<MonoBehaviour>()[0];
            // This reflection looks only at non-public fields, so these enemies must keep HP
            // private.
            script.GetType().GetField("HP", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(script, 0);
            Commands.Wait(2.5f);
            Assert.True(e == null);
            drops.Add((All<Money>().Length - cash, All<AmmoPickUps>().Length - ammo));
        }
        // These enemies drop at most one item per death. Both cash alone and ammo alone must turn
        // up across the ten seeds.
        Assert.All(drops, d => Assert.True(d.cash + d.ammo <= 1));
        Assert.Contains((1, 0), drops);
        Assert.Contains((0, 1), drops);
    }

    [Fact]
    public void ARobotChasesWithNoSavedDifficulty()
    {
        // Level is called with no settings at all.
        Level();
        var robot = Wake("Robot", new Vector3(0, 1, 40));
        Commands.Wait(1f);
        // Starting at z = 40, the robot must pass z = 30 within one second, which needs more than
        // 10 units per second.
        Assert.True(robot.transform.position.z < 30f);
    }

    [Fact]
    public void ABeatenBrawlerStopsAttacking()
    {
        Level(("Difficulty", 1));
        var brawler = Wake("Brawler", new Vector3(0, 1, 8)).GetComponent<Brawler>();
        Commands.Wait(0.5f);
        // Woken 8 units away, the brawler must be swiping within half a second.
        Assert.True(brawler.Anim.GetBool("Swipe"));
        brawler.HP = 0;
        // Once HP is 0, no DamageToPlayerBrawler may appear for 2.8 seconds, and the brawler must
        // be destroyed by 3.1 seconds.
        Assert.False(Appears(2.8f, typeof(DamageToPlayerBrawler)));
        Commands.Wait(0.3f);
        Assert.True(brawler == null);
    }

    /// <summary>
    /// Each row gives a prefab name, the damage it should do to the player's 100 health, and
    /// whether it hurts only once.
    /// </summary>
    [Theory]
    [InlineData("EnemyBullet", 15f, true)]
    [InlineData("SentryBullet", 15f, true)]
    [InlineData("RobotDamageSphereTrigger", 2f, true)]
    [InlineData("HazmatDamageSphereTrigger", 12f, true)]
    [InlineData("Laser", 8f, true)]
    [InlineData("BrawlerDamageSphere", 20f, false)]
    [InlineData("EnemyMissleShot", 30f, false)]
    [InlineData("StompSphere", 15f, false)]
    [InlineData("BossBullet", 15f, true)]
    [InlineData("MissleDamage", 15f, false)]
    public void DamageScriptsHurtTheShakeAndSoundOnTouch(string attack, float damage, bool once)
    {
        Level(("Difficulty", 1));
        var prefab = FindPrefab(attack);
        var hit = UnityEngine.Object.Instantiate(prefab, new Vector3(0, 0.5f, 1), Quaternion.identity);
        hit.name = attack;
        var camera = GameObject.FindGameObjectWithTag("Camera").transform;
        Vector3 rest = camera.localPosition;
        Commands.Touch("Player", attack);
        Assert.Equal(100f - damage, PlayerHealth.value);
        // Any move of the camera's local position away from its rest value counts as the shake.
        Assert.NotEqual(rest, camera.localPosition);
        // The first MonoBehaviour on the attack must have a public Damage field holding an
        // AudioSource, and that sound must be playing.
        var sound = (AudioSource)hit.GetComponents<MonoBehaviour>()[0].GetType().GetField("Damage").GetValue(hit.GetComponents<MonoBehaviour>()[0]);
        Assert.True(sound.isPlaying);
        // An attack that destroyed itself compares equal to null and skips the second touch. A
        // surviving one is touched again with the arguments reversed: one-time attacks must deal
        // nothing more, and the rest must deal their damage a second time.
        if (hit != null)
        {
            Commands.Touch(Commands.Find("Player"), hit);
            Assert.Equal(once ? 100f - damage : 100f - 2 * damage, PlayerHealth.value);
        }
    }

    /// <summary>
    /// Searches the public fields of every script on each enemy prefab, then one level deeper into
    /// the scripts of any GameObject found there. The first name match wins, and an
    /// ArgumentException carrying the name is thrown when nothing matches.
    /// </summary>
    static GameObject FindPrefab(string name)
    {
        foreach (var enemy in Scenes.Enemies.Values)
            foreach (var script in enemy.GetComponents<MonoBehaviour>())
                foreach (var f in script.GetType().GetFields())
                    if (f.GetValue(script) is GameObject g && g != null)
                    {
                        if (g.name == name) return g;
                        foreach (var inner in g.GetComponents<MonoBehaviour>())
                            foreach (var f2 in inner.GetType().GetFields())
                                if (f2.GetValue(inner) is GameObject g2 && g2 != null && g2.name == name) return g2;
                    }
        throw new ArgumentException(name);
    }

    [Theory]
    [InlineData("RobotDamageSphere", 28)]
    [InlineData("RobotDamageSphereTrigger", 28)]
    [InlineData("HazmatDamageSphere", 8)]
    [InlineData("HazmatDamageSphereTrigger", 24)]
    [InlineData("BrawlerDamageSphere", 13)]
    [InlineData("StompSphere", 9)]
    [InlineData("StompSphereCollider", 9)]
    [InlineData("MissleDamage", 24)]
    [InlineData("Laser", 47)]
    public void DamageScriptsGrowOrMoveThenEnd(string attack, int frames)
    {
        Level(("Difficulty", 1));
        var hit = UnityEngine.Object.Instantiate(FindPrefab(attack), new Vector3(0, 0.5f, 50), Quaternion.identity);
        Vector3 start = hit.transform.position;
        // frames is the lifetime in steps. For Laser at 47 the attack must still exist after 45
        // steps and be gone after 48.
        Commands.Wait((frames - 2) * Commands.Step);
        Assert.True(hit != null);
        // A growing attack passes on its x scale and a moving one on its position. Vector3
        // inequality uses a 1e-5 tolerance.
        Assert.True(hit.transform.localScale.x > 1f || hit.transform.position != start);
        Commands.Wait(3 * Commands.Step);
        Assert.True(hit == null);
    }

    [Fact]
    public void BossBarsShowWhenBossesWakeAndFallWithHits()
    {
        Level(("Difficulty", 5));
        var soldierBar = GameObject.FindGameObjectWithTag("SoldierHealthBar").GetComponent<Image>();
        // The soldier's bar image stays disabled until the soldier wakes and is enabled one frame
        // after.
        Assert.False(soldierBar.enabled);
        var soldier = Wake("SoldierBoss", new Vector3(0, 1, 40));
        Engine.Frame(Commands.Step);
        Assert.True(soldierBar.enabled && GameObject.FindGameObjectWithTag("SoldierText").GetComponent<Text>().enabled);
        UnityEngine.Object.Instantiate(Get<BulletSpawner>().MissleBullet).name = "Rocket";
        Commands.Hit("Rocket", soldier.name);
        // A rocket Hit takes 7 off the soldier's 12000 bar, and a plain Bullet below takes 1 off
        // the robot boss's 30000.
        Assert.Equal(12000f - 7, GameObject.FindGameObjectWithTag("SoldierHealthBarSlider").GetComponent<Slider>().value);

        var robotFill = GameObject.FindGameObjectWithTag("RobotBossHealthFill").GetComponent<Image>();
        Assert.False(robotFill.enabled);
        var robot = Wake("RobotBoss", new Vector3(20, 1, 40));
        Engine.Frame(Commands.Step);
        Assert.True(robotFill.enabled);
        UnityEngine.Object.Instantiate(Get<BulletSpawner>().Bullet).name = "Bullet";
        Commands.Hit("Bullet", robot.name);
        Assert.Equal(30000f - 1, GameObject.FindGameObjectWithTag("RobotBossHealthBarSlider").GetComponent<Slider>().value);
    }
}
