/*
 * Pins down the exact numbers and branches under the gameplay: shotgun falloff and the explosive's
 * hit band, crit and skin damage scaling, zombie type rolls, loot and store caps, per-difficulty
 * records, save and load, and survivor targeting. Most facts place frozen zombies with Standing.
 * They then call Playercontrol or ZombieScript methods directly and assert exact resulting values.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths the jobs rest on.</summary>
public class RuleTests : GameTest
{
    /// <summary>
    /// Spawns a zombie and freezes it with zero speed at X - distanceAhead on the ground plane.
    /// Positive distances are ahead in the walking direction and negative ones behind.
    /// </summary>
    ZombieScript Standing(float distanceAhead, int health = 100)
    {
        var zombie = SpawnAhead();
        zombie.moveSpeed = 0;
        zombie.health = health;
        zombie.transform.position = new Vector3(X - distanceAhead, -0.015f, 0.17f);
        return zombie;
    }

    [Fact]
    public void ShotgunFallsOffAndTheExplosiveHitsItsBand()
    {
        NewGame();
        StartRun();
        Hold("weaponmarker", 0.1f);
        // The shotgun at 2 units removes 20 (30 less 10). After a 0.5 s wait, a shot at 7 units
        // removes only 1.
        var near = Standing(2);
        Hold("redButton1", 0.1f);
        Assert.Equal(100 - (30 - 10), near.health);
        near.transform.position = new Vector3(X - 7, -0.015f, 0.17f);
        game.Wait(0.5f);
        Hold("redButton1", 0.1f);
        Assert.Equal(80 - 1, near.health);

        // The explosive is granted directly. One shot removes 10 from zombies at 3 and 3.7 units
        // ahead, nothing at 3.9 units or behind, and uses one round, leaving 49.
        player.weaponsOwned = 4;
        player.explosiveTier = 1;
        player.weaponSwap(4);
        near.transform.position = new Vector3(X - 3, -0.015f, 0.17f);
        var inBand = Standing(3.7f);
        var outOfBand = Standing(3.9f);
        var behind = Standing(-1);
        game.Wait(0.5f);
        Hold("redButton1", 0.1f);
        Assert.Equal(79 - 10, near.health);
        Assert.Equal(90, inBand.health);
        Assert.Equal(100, outOfBand.health);
        Assert.Equal(100, behind.health);
        Assert.Equal(49, player.explosiveAmmo);
    }

    [Fact]
    public void DealDamageCritsThenScalesByTheSkinsBonuses()
    {
        NewGame(skin: 5);
        StartRun();
        var zombie = Standing(3);
        // With skin 5, dealDamage(4, 1) removes 7. Setting critMod to 100 makes dealDamage(1, 12)
        // lethal and retags the body.
        zombie.dealDamage(4, 1);
        Assert.Equal(100 - 7, zombie.health);
        player.critMod = 100;
        zombie.dealDamage(1, 12);
        Assert.True(zombie.health <= 0);
        Assert.Equal("DeadZombie", zombie.gameObject.tag);

        NewGame(skin: 7);
        StartRun();
        zombie = Standing(3);
        // With skin 7, (2, 3) removes 9, (10, 2) removes 32 and (10, 4) removes 3, so the second
        // argument changes the result as much as the first.
        zombie.dealDamage(2, 3);
        Assert.Equal(100 - 9, zombie.health);
        zombie.dealDamage(10, 2);
        Assert.Equal(91 - 32, zombie.health);
        zombie.dealDamage(10, 4);
        Assert.Equal(59 - 3, zombie.health);

        // A kill while driving pays 13 from a cashValue of 20, starting from 0 cash.
        player.driving = true;
        zombie.cashValue = 20;
        zombie.dealDamage(1000, 2);
        Assert.Equal(13, player.cash);
    }

    [Fact]
    public void ZombieTypesRollFromTheTablesByLevel()
    {
        NewGame();
        StartRun();
        // With entries of 0 and 101 at level 30, the last slow entry picks a slow zombie. It gets
        // attack 4 x 2, cash between 4 x 28 and 4 x 52, and speed 0.4 x 1.26 within 20% either
        // way.
        player.slowZombieTable = new[] { 0, 0, 0, 0, 101 };
        player.fastZombieTable = new[] { 101, 101, 101, 101, 101 };
        player.level = 30;
        player.assignZombieValues(0);
        var slow = player.zombieScripts[0];
        Assert.Equal(player.zombieTextureSlow1, slow.normalTexture);
        Assert.Equal(4 * (2 + 0), slow.attackPower);
        Assert.InRange(slow.cashValue, 4 * 28, 4 * 52);
        Assert.InRange(slow.moveSpeed, 0.4f * 1.26f * 0.8f, 0.4f * 1.26f * 1.2f);

        // These tables give a fast zombie with speed 3 x 1.26 within 20% and 30% of 55 to 83
        // health. At level 1 the same tables give a normal zombie.
        player.slowZombieTable = new[] { 0, 0, 0, 0, 0 };
        player.fastZombieTable = new[] { 101, 101, 101, 101, -1 };
        player.assignZombieValues(1);
        var fast = player.zombieScripts[1];
        Assert.Equal(player.zombieTextureFast1, fast.normalTexture);
        Assert.InRange(fast.moveSpeed, 3 * 1.26f * 0.8f, 3 * 1.26f * 1.2f);
        Assert.InRange(fast.health, (int)(0.3f * 55), (int)(0.3f * 83));

        player.level = 1;
        player.assignZombieValues(2);
        Assert.Equal(player.zombieTextureNormal1, player.zombieScripts[2].normalTexture);
    }

    [Fact]
    public void LootRewardsAreCappedAndGivenOnce()
    {
        NewGame(skin: 6);
        StartRun();
        var house = GameObject.FindWithTag("House").GetComponent<HouseScript>();
        // door is pointed at the house's marker before lootHouse is called directly.
        player.door = house.transform.Find("DoorMarker");
        player.pistolAmmo = 950;
        player.health = 95;
        house.reward = "pistolAmmo3";
        house.survivor = true;
        // pistolAmmo3 on 950 rounds caps at 999, health 95 ends at 100, and the survivor flag
        // moves from the house to spawnSurvivor.
        player.lootHouse(house);
        Assert.Equal(999, player.pistolAmmo);
        Assert.Equal(100, player.health);
        Assert.True(player.spawnSurvivor && !house.survivor);
        Assert.Equal("lootIconPistol3(Clone)", player.animatedLootIcon.name);
        // Looting the same house again adds no cash. Clearing looted allows shottyAmmo1, which
        // leaves 55 shotgun shells.
        house.reward = "cash";
        player.lootHouse(house);
        Assert.Equal(0, player.cash);
        house.looted = false;
        house.reward = "shottyAmmo1";
        player.lootHouse(house);
        Assert.Equal(55, player.shotgunAmmo);
    }

    [Fact]
    public void PurchasesAreRefusedWithoutCashAndMaxTiersSellAmmo()
    {
        NewGame();
        StartRun();
        var store = player.store;
        // 100 cash cannot buy slot11, so tier and cash stay, the error sound plays and storeAnim1
        // scales to 1.4. slot6 is refused even with 800.
        player.cash = 100;
        player.buyStuff(store.Find("ROOT/slot1Anim/slot11"));
        Assert.Equal(1, player.pistolTier);
        Assert.Equal(100, player.cash);
        Assert.True(player.errorSound.isPlaying);
        Assert.Equal(1.4f, player.storeAnim1.localScale.x);
        player.cash = 800;
        player.buyStuff(store.Find("ROOT/slot6Anim/slot6"));
        Assert.Equal(800, player.cash);
        // At pistol tier 3, slot12 sells ammo instead. The tier stays, ammo caps at 999, all 800
        // cash is spent and the slot stays raised.
        player.pistolTier = 3;
        player.pistolAmmo = 950;
        player.buyStuff(store.Find("ROOT/slot1Anim/slot12"));
        Assert.Equal(3, player.pistolTier);
        Assert.Equal(999, player.pistolAmmo);
        Assert.Equal(0, player.cash);
        Assert.Equal(0f, store.Find("ROOT/slot1Anim/slot12").localPosition.y);
        Assert.Equal(0f, player.ammoText1.eulerAngles.y, 3);
        // slot41 for 500 adds a fourth weapon, equips it and raises slot51 into view.
        player.cash = 500;
        player.buyStuff(store.Find("ROOT/slot4Anim/slot41"));
        Assert.Equal(4, player.weaponsOwned);
        Assert.Equal(4, player.weapon);
        Assert.Equal(0f, store.Find("ROOT/slot5Anim/slot51").localPosition.y);
    }

    [Fact]
    public void RecordsAreKeptPerDifficultyAndOnlyWhenBeaten()
    {
        // Each difficulty writes its own kill record but keeps a stored level record of 5, which a
        // level 1 death does not beat. The shared recordKills key stays 0.
        foreach (var (difficulty, kills, levelKey) in new[] { (1, "recordKillsEasy", "recordLevelEasy"), (3, "recordKillsHard", "recordLevelHard") })
        {
            NewGame(difficulty: difficulty);
            StartRun();
            PlayerPrefs.SetInt(levelKey, 5);
            player.zombiesKilled = 3;
            player.takeDamage(1000);
            Assert.Equal(3, PlayerPrefs.GetInt(kills));
            Assert.Equal(5, PlayerPrefs.GetInt(levelKey));
            Assert.Equal(0, PlayerPrefs.GetInt("recordKills"));
        }
        NewGame();
        StartRun();
        // A death with a life to spare saves lives 1, the current weapon as lastWeapon and full
        // health.
        player.lives = 2;
        player.weapon = 2;
        player.takeDamage(1000);
        Assert.Equal(1, PlayerPrefs.GetInt("lives"));
        Assert.Equal(2, PlayerPrefs.GetInt("lastWeapon"));
        Assert.Equal(100, PlayerPrefs.GetInt("health"));
    }

    [Fact]
    public void SaveAndLoadKeepEveryKey()
    {
        NewGame();
        StartRun();
        var fields = new[] { "vehicleSpawnChance", "difficulty", "pistolAmmo", "shotgunAmmo", "automaticAmmo", "explosiveAmmo", "sustainedAmmo", "level",
            "zombiesKilled", "cash", "health", "maxHealth", "weaponsOwned", "pistolTier", "shotgunTier", "automaticTier", "explosiveTier", "sustainedTier",
            "meleeTier", "lives", "playerSkin" };
        // Each field gets a distinct value from 1 to 21 through reflection, so a swapped or
        // missing key fails the round trip.
        for (int i = 0; i < fields.Length; i++) typeof(Playercontrol).GetField(fields[i]).SetValue(player, i + 1);
        player.save();
        foreach (var f in fields) typeof(Playercontrol).GetField(f).SetValue(player, 0);
        player.load();
        for (int i = 0; i < fields.Length; i++) Assert.Equal(i + 1, typeof(Playercontrol).GetField(fields[i]).GetValue(player));
        // Saved values of 0 for meleeTier and -3 for lives both load as 1.
        PlayerPrefs.SetInt("meleeTier", 0);
        PlayerPrefs.SetInt("lives", -3);
        player.load();
        Assert.Equal(1, player.meleeTier);
        Assert.Equal(1, player.lives);
    }

    [Fact]
    public void TheTutorialZombieGetsItsOwnValues()
    {
        NewGame(demo: true);
        StartRun(quiet: false, intro: false);
        var slot0 = player.zombieScripts[0];
        // With slot 0 dead and nextZombie pointing elsewhere, the tutorial still revives slot 0
        // within 20 s with positive health.
        slot0.health = -5;
        player.nextZombie = 3;
        FramesUntil(() => slot0.enabled, 20);
        Assert.True(slot0.health > 0);
    }

    [Fact]
    public void TheSurvivorShootsTheNearestZombieBehind()
    {
        NewGame();
        StartRun();
        player.transform.position = new Vector3(2, 0, 0);
        // With the player at x 2, near stands at x 1 and far at x 5.5. The index check fixes far
        // after near in zombieList.
        var near = Standing(1);
        var far = Standing(-3.5f);
        Assert.True(System.Array.IndexOf(player.zombieList, far.gameObject) > System.Array.IndexOf(player.zombieList, near.gameObject));
        // Facing -x, standing on its spot at 0: both zombies are behind it, the far one out of range.
        var survivor = game.survivor;
        survivor.generateAI();
        // A zero shoot delay and a large move delay make the survivor fire on the next frame
        // without moving, and only near loses 1 health.
        survivor.shootDelay = 0;
        survivor.moveDelay = 100;
        survivor.transform.position = new Vector3(0, 0.02866f, 0);
        survivor.transform.localScale = new Vector3(1, 1, 1);
        game.Frame();
        Assert.Equal(99, near.health);
        Assert.Equal(100, far.health);
    }
}
