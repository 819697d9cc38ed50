/*
 * Loads levels with chosen weapon slots and upgrade levels, then holds keys and the mouse button
 * to check weapon choice, fire rate, ammo use, bursts, projectile flight and lifetime, and the
 * ammo and cash pickups. Armed loads the level and returns the BulletSpawner that holds every ammo
 * counter. Tagged finds live projectiles by tag, and Fire holds mouse0 for a given time. Timing
 * asserts depend on Commands.Step and on waits that sum to each weapon's delay.
 */
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

public class WeaponTests : Game
{
    static BulletSpawner Armed(params (string key, int value)[] prefs)
    {
        Level(prefs);
        return Get<BulletSpawner>();
    }

    static GameObject[] Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag);

    static void Fire(float seconds)
    {
        Commands.Hold("mouse0", true);
        Commands.Wait(seconds);
        Commands.Hold("mouse0", false);
    }

    [Fact]
    public void SlotsChooseTheCarriedWeapons()
    {
        // With Slot1 3 and Slot2 5, the game starts on WeaponChosen 1 with the rocket launcher
        // shown. Key 2 switches to 4, key 1 switches back, and n selects 5 with the minigun
        // renderer.
        var guns = Armed(("Slot1", 3), ("Slot2", 5));
        Assert.Equal(1, guns.WeaponChosen);
        Assert.True(guns.MeshRocketLauncher.enabled);
        Assert.False(guns.MeshChainGun.enabled || guns.DoubleBarrelRenderer1.enabled);
        Commands.Hold("2", true);
        Commands.Hold("2", false);
        Assert.Equal(4, guns.WeaponChosen);
        Assert.True(guns.DoubleBarrelRenderer1.enabled && !guns.MeshRocketLauncher.enabled);
        Commands.Hold("1", true);
        Commands.Hold("1", false);
        Assert.Equal(1, guns.WeaponChosen);
        Commands.Hold("n", true);
        Commands.Hold("n", false);
        Assert.Equal(5, guns.WeaponChosen);
        Assert.True(guns.MiniGunRenderer1.enabled);
    }

    [Theory]
    [InlineData(1, "Bullet", 0.15f)]
    [InlineData(3, "Rocket", 1f)]
    [InlineData(2, "FlameThrowerBullet", 0.3f)]
    [InlineData(4, "ElectricityGunBullet", 0.3f)]
    [InlineData(5, "DoubleBarrelBullet", 0.7f)]
    public void EachWeaponFiresItsProjectileAtItsRate(int slot, string tag, float delay)
    {
        var guns = Armed(("Slot1", slot));
        var recoil = guns.recoil.transform;
        Vector3 before = recoil.localPosition;
        // Pressing fires in the same step and kicks the recoil.
        Commands.Hold("mouse0", true);
        var shots = Tagged(tag);
        Assert.NotEmpty(shots);
        Assert.NotEqual(before, recoil.localPosition);
        int count = shots.Length;
        // Just before one delay has passed no new shot may appear, except flames and bolts, which
        // may add more.
        Commands.Wait(delay - 0.05f);
        Assert.True(Tagged(tag).Length <= count || tag == "FlameThrowerBullet" || tag == "ElectricityGunBullet");
        // Holding for 4 × delay in total must use exactly four rounds. For slot 1 with delay 0.15,
        // shots land at 0, 0.15, 0.3 and 0.45 s within the 0.6 s held.
        Commands.Wait(3 * delay + 0.05f);
        Commands.Hold("mouse0", false);
        Assert.Contains("/", guns.Bullets.text);
        // Each counter is subtracted from its starting cap, so the weapon fired shows the largest
        // drop while the other counters stay full.
        int fired = new[] { 240 - guns.ChainGunBullets, 5 - guns.RocketLauncherBullets, 100 - guns.FlameThrowerBullets,
            50 - guns.ElectricGunBullets, 32 - guns.DoubleBarrelBullets }.Max();
        Assert.Equal(4, fired);
    }

    [Fact]
    public void ShotsPlaySoundsAndTheGunSettlesAfterRecoil()
    {
        var guns = Armed(("Slot1", 1));
        Vector3 rest = guns.transform.localPosition;
        // The first Bullet appears at BulletSpawn with the Fire sound playing, and one second
        // after release the gun is back within 0.01 of rest.
        Commands.Hold("mouse0", true);
        Assert.True(guns.Fire.isPlaying);
        Assert.Equal(guns.BulletSpawn.position, Tagged("Bullet")[0].transform.position);
        Commands.Hold("mouse0", false);
        Commands.Wait(1f);
        Assert.True(Vector3.Distance(guns.transform.localPosition, rest) < 0.01f);
    }

    [Fact]
    public void MiniGunWindsUpFirst()
    {
        var guns = Armed(("Slot1", 6));
        // Slot 6 spends nothing in the first 0.3 s while the wind-up sound plays; by 0.6 s rounds
        // are used and MiniGunBullet shots exist.
        Commands.Hold("mouse0", true);
        Commands.Wait(0.3f);
        Assert.Equal(300, guns.MiniGunBullets);
        Assert.True(guns.MiniGunSoundWindUp.isPlaying);
        Commands.Wait(0.3f);
        Assert.True(guns.MiniGunBullets < 300);
        Assert.NotEmpty(Tagged("MiniGunBullet"));
        Assert.True(guns.MiniGunSoundFire.isPlaying);
    }

    [Fact]
    public void NoAmmoFiresNothing()
    {
        var guns = Armed(("Slot1", 3));
        // With zero rockets, half a second of holding spawns none.
        guns.RocketLauncherBullets = 0;
        Fire(0.5f);
        Assert.Empty(Tagged("Rocket"));
    }

    [Fact]
    public void FireRateLevelsFollowTheTable()
    {
        var guns = Armed(("Slot1", 6), ("MiniFireRate", 1));
        // After 0.45 s of wind-up, one second of fire at MiniFireRate 1 must use 4 to 6 rounds.
        Commands.Hold("mouse0", true);
        Commands.Wait(0.45f);
        int start = guns.MiniGunBullets;
        Commands.Wait(1f);
        Assert.InRange(start - guns.MiniGunBullets, 4, 6);
    }

    [Theory]
    [InlineData("ChainMultiShot", 2, 1, "Bullet", 3)]
    [InlineData("RocketMultiShot", 1, 3, "Rocket", 2)]
    [InlineData("DoubleMultiShot", 1, 5, "DoubleBarrelBullet", 12)]
    [InlineData("MiniMultiShot", 2, 6, "MiniGunBullet", 3)]
    public void MultiShotLevelsFireBursts(string key, int level, int slot, string tag, int burst)
    {
        Armed(("Slot1", slot), (key, level));
        Commands.Hold("mouse0", true);
        // A short tap, or 0.42 s for the minigun so it clears wind-up, fires one burst. 0.45 s
        // later the count of live projectiles must equal the burst, for example 12 pellets at
        // DoubleMultiShot 1.
        Commands.Wait(slot == 6 ? 0.42f : 0.01f);
        Commands.Hold("mouse0", false);
        Commands.Wait(0.45f);
        Assert.Equal(burst, Tagged(tag).Length);
    }

    [Fact]
    public void AmmoLevelSetsCapsAndTheTextShowsTheWeaponInHand()
    {
        var guns = Armed(("Slot1", 2), ("Slot2", 4), ("AmmoValue", 6));
        // The carried weapon's text puts spaces around the slash; after switching, the text reads
        // 400/400 without them.
        Assert.Equal("400 / 400", guns.Bullets.text);
        Commands.Hold("2", true);
        Assert.Equal("400/400", guns.Bullets.text);
        // The AmmoValue 6 caps also apply to weapons not carried. AmmoValue 2 gives 450 chain gun
        // rounds and 47 shells.
        Assert.Equal((1000, 12, 100, 1000), (guns.ChainGunBullets, guns.RocketLauncherBullets, guns.DoubleBarrelBullets, guns.MiniGunBullets));
        guns = Armed(("Slot1", 1), ("AmmoValue", 2));
        Assert.Equal("450 / 450", guns.Bullets.text);
        Assert.Equal(47, guns.DoubleBarrelBullets);
    }

    [Fact]
    public void BulletsFlyForwardThenEndOnAHitOrAfterFourSeconds()
    {
        Armed(("Slot1", 1));
        // 0.2 s of fire gives two bullets, and the first travels more than 10 units in z within
        // 0.1 s.
        Fire(0.2f);
        var bullets = Tagged("Bullet");
        Assert.Equal(2, bullets.Length);
        Vector3 start = bullets[0].transform.position;
        Commands.Wait(0.1f);
        Assert.True(bullets[0].transform.position.z - start.z > 10f);
        // Passes the second bullet's name, or the tag when both bullets share a name.
        Commands.Hit(bullets[1].name == bullets[0].name ? "Bullet" : bullets[1].name, "Ground");
        // The bullet hit by Ground hides its renderer, plays its particles and is destroyed within
        // 0.5 s while the other survives. All bullets are gone 3.5 s later.
        var hit = bullets.First(b => !b.GetComponent<MeshRenderer>().enabled);
        Assert.True(hit.GetComponent<Bullet>().DesParticles.isPlaying);
        Commands.Wait(0.5f);
        Assert.True(hit == null);
        Assert.False(bullets.All(b => b == null));
        Commands.Wait(3.5f);
        Assert.True(bullets.All(b => b == null));
    }

    [Fact]
    public void PelletsFlamesAndBoltsMoveAndEndAsCoded()
    {
        Armed(("Slot1", 5), ("Slot2", 2));
        Fire(0.02f);
        var pellet = Tagged("DoubleBarrelBullet")[0];
        // Pellets are unparented, and within 0.1 s all lie more than 5 units ahead of the player.
        // A ground touch ends one within 1 s, and the rest are gone 3 s later.
        Assert.Null(pellet.transform.parent);
        Commands.Wait(0.1f);
        Assert.All(Tagged("DoubleBarrelBullet"), p => Assert.True(p.transform.position.z > Commands.Find("Player").transform.position.z + 5f));
        Commands.Touch(pellet, Commands.Find("Ground"));
        Commands.Wait(1f);
        Assert.True(pellet == null);
        Commands.Wait(2f);
        Assert.Empty(Tagged("DoubleBarrelBullet"));

        Commands.Hold("2", true);
        Commands.Hold("2", false);
        Commands.Wait(1f);
        Commands.Hold("mouse0", true);
        var flame = Tagged("FlameThrowerBullet")[0];
        Commands.Hold("mouse0", false);
        Vector3 start = flame.transform.position;
        // After the switch to slot 2, a flame moves about one unit per step: 10 units in 10 steps,
        // and it is destroyed within the next 10.
        Commands.Wait(10 * Commands.Step);
        Assert.InRange(Vector3.Distance(start, flame.transform.position), 9.8f, 10.2f);
        Commands.Wait(10 * Commands.Step);
        Assert.True(flame == null);

        Armed(("Slot1", 4));
        Commands.Hold("mouse0", true);
        var bolt = Tagged("ElectricityGunBullet")[0];
        Commands.Hold("mouse0", false);
        start = bolt.transform.position;
        // An electric bolt moves 24 units in 24 steps and is gone within 3 more.
        Commands.Wait(24 * Commands.Step);
        Assert.InRange(Vector3.Distance(start, bolt.transform.position), 23.8f, 24.2f);
        Commands.Wait(3 * Commands.Step);
        Assert.True(bolt == null);
    }

    [Fact]
    public void AmmoPickupRefillsEveryWeaponOnce()
    {
        var guns = Armed(("Slot1", 1));
        guns.ChainGunBullets = 10; guns.FlameThrowerBullets = 10; guns.RocketLauncherBullets = 1;
        guns.DoubleBarrelBullets = 1; guns.MiniGunBullets = 10; guns.ElectricGunBullets = 0;
        Commands.Touch("Player", "AmmoPickUp");
        Commands.Touch("Player", "AmmoPickUp");
        // Expected counts after one refill: +120 chain gun, +50 flame, +1 rocket, +16 shells, +100
        // minigun and +50 electric. The second touch adds nothing, and the pickup is gone after 1
        // s.
        Assert.Equal((130, 60, 2, 17, 110, 50), (guns.ChainGunBullets, guns.FlameThrowerBullets, guns.RocketLauncherBullets,
            guns.DoubleBarrelBullets, guns.MiniGunBullets, guns.ElectricGunBullets));
        Commands.Wait(1f);
        Assert.Null(Commands.Find("AmmoPickUp"));
    }

    [Theory]
    [InlineData(1, 20)]
    [InlineData(8, 55)]
    [InlineData(11, 75)]
    public void CashPickupPaysTheDifficultysAmountOnce(int difficulty, int amount)
    {
        Armed(("Difficulty", difficulty), ("ExtraCash", 100));
        var cash = Commands.Find("Money").GetComponent<Money>();
        Commands.Touch("Player", "Money");
        Commands.Touch("Player", "Money");
        // ExtraCash 100 seeds the currency, and two touches must pay the row's amount only once.
        // The pickup then hides its bag and mesh, plays its sound and is destroyed within 3 s.
        Assert.Equal(100 + amount, Get<PowerUpManager>().Currency);
        Assert.False(cash.CashBag.activeSelf || cash.GetComponent<MeshRenderer>().enabled);
        Assert.True(cash.Cash.isPlaying);
        Commands.Wait(3f);
        Assert.True(cash == null);
    }
}
