/*
 * Drives the game through its scene, one feature per fact. Each fact starts a fresh game with
 * NewGame and usually enters play with StartRun. It then acts by holding named scene objects or
 * letting game time pass through game.Wait and game.Frame, and asserts on player, zombie, house,
 * store, HUD and PlayerPrefs state. X is compared throughout with positions such as levelStart, so
 * it serves as the player's horizontal position. The player member is reread after steps that
 * replace the player object.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One short test for each job of shared/jobs.md, driven through the example's scene.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void StartARunFromTheTitleScreen()
    {
        // After 2.5 s of menu time the title text is shown and the menu fader has already gone
        // inactive.
        NewGame();
        game.Wait(2.5f);
        Assert.Equal("menu: touch to start", game.Screen());
        Assert.False(player.menuFader.active);
        // Holding the title for 0.1 s starts play. The game camera and the player's listener take
        // over from the menu ones, and exactly one House-tagged object exists.
        Hold("title", 0.1f);
        Assert.True(player.gameActive);
        Assert.False(player.menuCamera.active);
        Assert.True(game.gameCamera.gameObject.active);
        Assert.True(player.myListener.enabled && !player.menuListener.enabled);
        Assert.Single(GameObject.FindGameObjectsWithTag("House"));
        // The level text turns on within 5 s. One second later the intro walk has ended with X at
        // most 0.7 and autopilot off.
        FramesUntil(() => player.levelTextRenderer.enabled, 5);
        game.Wait(1);
        Assert.True(X <= 0.7f && !player.autoPilot);
        Assert.Equal(1, player.lives);
        // HUD values are checked by matching marker positions against named sprites rather than by
        // reading text. A full health bar has an x scale of 1.
        Near(UI("corner_topRight/cashmarker1").position, UI("cash01").position);
        Near(UI("corner_topLeft/ammomarker1").position, UI("ammo11").position);
        Near(UI("corner_topLeft/ammomarker3").position, UI("ammo03").position);
        Assert.Equal(1f, player.healthBar1.localScale.x);
    }

    [Fact]
    public void Walk()
    {
        NewGame();
        StartRun();
        float x = X;
        // Holding right for 1 s lowers X by 1.7 to 1.9, so right is the negative x direction.
        // Facing stays at scale 1, and the camera leads the player by up to 1 unit in the walking
        // direction.
        Hold("rightButton2", 1);
        Assert.InRange(x - X, 1.7f, 1.9f);
        Assert.Equal(1f, player.transform.localScale.x);
        Assert.True(player.animation["idle1"].enabled);
        Assert.InRange(game.gameCamera.transform.position.x, X - 1f, X);
        // Turning left flips localScale.x to -1. Six more seconds pin X exactly at levelStart, and
        // the camera stops no more than 3 units beyond it.
        Hold("leftButton2", 0.5f);
        Assert.Equal(-1f, player.transform.localScale.x);
        Hold("leftButton2", 6);
        Assert.Equal(player.levelStart.position.x, X);
        Assert.True(game.gameCamera.transform.position.x <= player.levelStart.position.x + 3);
        // Past levelEnd the two sidewalk pieces stay 8 units apart, and each stays within 8 units
        // of the camera.
        WalkTo(player.levelEnd.position.x + 1);
        float camera = game.gameCamera.transform.position.x;
        Assert.InRange(player.sidewalk1.position.x - camera, -8f, 8f);
        Assert.InRange(player.sidewalk2.position.x - camera, -8f, 8f);
        Assert.Equal(8f, System.Math.Abs(player.sidewalk1.position.x - player.sidewalk2.position.x), 3);
    }

    [Fact]
    public void Shoot()
    {
        NewGame();
        StartRun();
        // One pistol shot costs one round (100 to 99) and removes 4 health, and the two ammo
        // markers move to new sprites.
        var zombie = SpawnAhead();
        int health = zombie.health;
        Hold("redButton1", 0.1f);
        Assert.Equal(99, player.pistolAmmo);
        Assert.Equal(health - 4, zombie.health);
        Near(UI("corner_topLeft/ammomarker1").position, UI("ammo91").position);
        Near(UI("corner_topLeft/ammomarker2").position, UI("ammo92").position);
        Assert.True(player.shells.length > 0);
        // 2 / GameHost.Step is the number of frames in two seconds. Every ejected shell must
        // change position on each of those frames, and afterwards shell1 rests in the depot at y
        // -5.
        for (int frame = 0; frame < 2 / GameHost.Step; frame++)
        {
            var flying = Enumerable.Range(0, player.shells.length).Select(i => (Transform)player.shells[i]).Select(t => (t, t.position)).ToArray();
            game.Frame();
            Assert.All(flying, piece => Assert.NotEqual(piece.position, piece.t.position));
        }
        Assert.Equal(-5f, player.shellCasingDepot.Find("shell1").position.y);
        // With the pistol empty, firing plays the dry-fire sound and the count stays at 0.
        player.pistolAmmo = 0;
        Hold("redButton1", 0.1f);
        Assert.True(player.dryFireSound.isPlaying);
        Assert.Equal(0, player.pistolAmmo);
    }

    [Fact]
    public void Melee()
    {
        NewGame(seed: 8);
        StartRun();
        var zombie = SpawnAhead();
        // With no frame limit given, the wait lasts until the zombie has walked within 1.2 units
        // on its own.
        FramesUntil(() => X - zombie.transform.position.x < 1.2f);
        int health = zombie.health;
        // Melee shows the weapon at once. By 0.3 s it has removed 1 health without pushing the
        // zombie below its ground y of -0.015. By 0.8 s the weapon is hidden and the pistol
        // texture is back.
        Hold("greenButton1", 0.1f);
        Assert.True(player.meleeing && player.meleeWeaponRenderer.enabled);
        game.Wait(0.3f);
        Assert.Equal(health - 1, zombie.health);
        Assert.True(zombie.transform.position.y > -0.015f);
        game.Wait(0.5f);
        Assert.False(player.meleeing || player.meleeWeaponRenderer.enabled);
        Assert.Equal(player.pistolTexture1, player.transform.Find("geometry").renderer.material.mainTexture);
    }

    [Fact]
    public void SwapWeapons()
    {
        NewGame();
        StartRun();
        // Each press of the weapon marker advances the weapon. 1 goes to 2 (shotgun texture and
        // new markers), 2 goes to 3 (autofire on), and 3 goes back to 1.
        Hold("weaponmarker", 0.1f);
        Assert.Equal(2, player.weapon);
        Assert.Equal(player.shotgunTexture1, player.transform.Find("geometry").renderer.material.mainTexture);
        Near(UI("corner_topLeft/weaponmarker").position, UI("21").position);
        Near(UI("corner_topLeft/ammomarker1").position, UI("ammo51").position);
        Hold("weaponmarker", 0.1f);
        Assert.True(player.weapon == 3 && player.autofire);
        Hold("weaponmarker", 0.1f);
        Assert.Equal(1, player.weapon);
    }

    [Fact]
    public void Zombies()
    {
        NewGame();
        StartRun();
        var zombie = SpawnAhead();
        Assert.Equal("Zombie", zombie.gameObject.tag);
        // A zombie reaching a full-health player takes exactly its attackPower from 100.
        FramesUntil(() => player.health < 100);
        Assert.Equal(100 - zombie.attackPower, player.health);
        int cash = player.cash, value = zombie.cashValue;
        // Raising the pistol's first damage entry to 100 lets one shot kill. The kill pays
        // cashValue, counts once and retags the body DeadZombie. Within 3 s the zombie is disabled
        // and parked at y -10.
        player.pistolDamage[0] = 100;
        Hold("redButton1", 0.1f);
        Assert.Equal(cash + value, player.cash);
        Assert.Equal(1, player.zombiesKilled);
        Assert.Equal("DeadZombie", zombie.gameObject.tag);
        game.Wait(3);
        Assert.False(zombie.enabled);
        Assert.Equal(-10f, zombie.transform.position.y);
        // Forcing one underground zombie with a zero cooldown makes the next frame raise the
        // zombie in slot nextZombie. The slot is read before that frame. The zombie appears
        // underground at a larger x than the player and later surfaces.
        player.undergroundZombies = 1;
        player.spawnCooldown2 = 0;
        int slot = player.nextZombie;
        game.Frame();
        var riser = player.zombieScripts[slot];
        Assert.True(riser.underground && riser.transform.position.x > X);
        FramesUntil(() => !riser.underground);
    }

    [Fact]
    public void Houses()
    {
        NewGame();
        StartRun();
        // The only house is rigged to pay 47 cash. Entering at its door marker sets indoors.
        // Within 1.5 s the house is looted, cash goes from 0 to 47 and the loot icon rises above y
        // 1.3.
        var house = GameObject.FindWithTag("House").GetComponent<HouseScript>();
        house.reward = "cash";
        house.cashValue = 47;
        WalkTo(house.transform.Find("DoorMarker").position.x, 1f);
        Hold("House", 0.1f);
        Assert.True(player.indoors);
        game.Wait(1.5f);
        Assert.True(house.looted);
        Assert.Equal(47, player.cash);
        Assert.True(player.animatedLootIcon.position.y > 1.3f);
        // Leaving and re-entering an already looted house pays nothing more, so cash stays at 47.
        Hold("House", 0.1f);
        Assert.False(player.indoors);
        Hold("House", 0.1f);
        game.Wait(1.5f);
        Assert.Equal(47, player.cash);
    }

    [Fact]
    public void TheSurvivor()
    {
        NewGame();
        StartRun();
        var house = GameObject.FindWithTag("House").GetComponent<HouseScript>();
        // With survivor set, looting and then stepping right enables a survivor. It has 40 health
        // and a living texture taken from one of the seven skin texture sets.
        house.survivor = true;
        WalkTo(house.transform.position.x, 1f);
        Hold("House", 0.1f);
        game.Wait(1.5f);
        Hold("rightButton2", 0.1f);
        Assert.True(game.survivor.enabled);
        Assert.Equal(40, game.survivor.health);
        Assert.Contains(game.survivor.aliveTexture, new[] { player.hickSkin, player.ninjaSkin, player.clownSkin, player.goreSkin, player.copSkin, player.docSkin, player.workerSkin }.SelectMany(s => s));
        // The survivor hits a spawned zombie within 6 s while the player's 100 pistol rounds stay
        // untouched. A zombie moved onto the survivor wounds it within 2 s.
        var zombie = SpawnAhead();
        int health = zombie.health;
        FramesUntil(() => zombie.health < health, 6);
        Assert.Equal(100, player.pistolAmmo);
        zombie.transform.position = game.survivor.transform.position;
        FramesUntil(() => game.survivor.health < 40, 2);
    }

    [Fact]
    public void Vehicles()
    {
        NewGame(god: true);
        StartRun();
        // Entry 6 of masterHouseList is entered like a house, and doing so sets both driving and
        // indoors.
        var vehicle = player.masterHouseList[6];
        WalkTo(vehicle.position.x, 1f);
        Hold(vehicle.name, 0.1f);
        Assert.True(player.driving && player.indoors);
        game.Wait(1.5f);
        // While driving, a zombie spawned ahead dies within 5 s, X drops by more than 1 and the
        // kill is counted. Within 30 s the exit sequence has begun and driving is off.
        float x = X;
        var zombie = SpawnAhead();
        FramesUntil(() => zombie.health <= 0, 5);
        Assert.True(X < x - 1);
        Assert.Equal(1, player.zombiesKilled);
        FramesUntil(() => player.exitSequence > 0, 30);
        Assert.False(player.driving);
    }

    [Fact]
    public void DamageAndDeath()
    {
        NewGame();
        StartRun();
        // takeDamage(12) from full health leaves 88. The bar shows 0.88 only after a frame has
        // passed.
        player.takeDamage(12);
        Assert.Equal(88, player.health);
        game.Frame();
        Assert.Equal(0.88f, player.healthBar1.localScale.x, 3);
        // At 1 health with 4 kills, the last life is lost. Lives become 0, the saved level is
        // reset to 0, recordKills 4 and recordLevel 1 are written, and the death animation plays.
        player.health = 1;
        player.zombiesKilled = 4;
        SpawnAhead();
        FramesUntil(() => player.health <= 0);
        Assert.Equal(0, player.lives);
        Assert.Equal(0, PlayerPrefs.GetInt("level"));
        Assert.Equal(4, PlayerPrefs.GetInt("recordKills"));
        Assert.Equal(1, PlayerPrefs.GetInt("recordLevel"));
        Assert.True(player.animation["death"].enabled);
        // The dead player is kept in a local because one frame turns on its menu camera and the
        // next frame replaces the player object, leaving the menu screen.
        var dead = player;
        game.Frame();
        Assert.True(dead.menuCamera.active);
        game.Frame();
        Assert.NotSame(dead, player);
        Assert.Equal("menu", game.Screen());
    }

    [Fact]
    public void LevelEnd()
    {
        NewGame();
        StartRun();
        // Stopping 2.1 units short of levelEnd starts exit sequence 1 with the clear text. After 1
        // s the sequence is 2, level 2 is held by the player and PlayerPrefs, the store is raised
        // to y 0.1075 and the wiper is off.
        WalkTo(player.levelEnd.position.x - 2.1f);
        Assert.Equal(1, player.exitSequence);
        Assert.True(player.levelClearTextRenderer.enabled);
        game.Wait(1);
        Assert.Equal(2, player.exitSequence);
        Assert.Equal(2, player.level);
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.Equal(0.1075f, player.store.position.y, 3);
        Assert.False(player.wiper.gameObject.active);
        // Walking to the same point again leaves the store. The sequence returns to 0, the store
        // drops to -10, one new house exists and the fader is on. Six seconds later the intro walk
        // has finished as at the title.
        WalkTo(player.levelEnd.position.x - 2.1f);
        game.Frame();
        Assert.Equal(0, player.exitSequence);
        Assert.Equal(-10f, player.store.localPosition.y);
        Assert.Single(GameObject.FindGameObjectsWithTag("House"));
        Assert.True(player.fader.active);
        game.Wait(6);
        Assert.True(X <= 0.7f && !player.autoPilot);
    }

    /// <summary>
    /// Takes a started run into the store at the end of level 1; Store and Continue both build on
    /// this.
    /// </summary>
    protected void ReachStore()
    {
        WalkTo(player.levelEnd.position.x - 2.1f);
        game.Wait(1);
        Assert.Equal(2, player.exitSequence);
    }

    [Fact]
    public void Store()
    {
        NewGame();
        StartRun();
        ReachStore();
        // 1000 cash buys slot22 exactly, raising shotgunTier to 2 and leaving 0. slot23 then rises
        // to y 0 while slot22 drops to -4.
        player.cash = 1000;
        Hold("slot22", 0.1f);
        Assert.Equal(2, player.shotgunTier);
        Assert.Equal(0, player.cash);
        Assert.True(player.moneySound.isPlaying);
        Assert.Equal(0f, player.store.Find("ROOT/slot2Anim/slot23").localPosition.y);
        Assert.Equal(-4f, player.store.Find("ROOT/slot2Anim/slot22").localPosition.y);
        // slot23 with no cash is refused. The tier stays 2, the error sound plays and storeAnim2
        // swells, while the bought tier is already in PlayerPrefs.
        Hold("slot23", 0.1f);
        Assert.Equal(2, player.shotgunTier);
        Assert.True(player.errorSound.isPlaying);
        Assert.True(player.storeAnim2.localScale.x > 1);
        Assert.Equal(2, PlayerPrefs.GetInt("shotgunTier"));
    }

    [Fact]
    public void Pause()
    {
        NewGame();
        StartRun();
        // Pausing sets timeScale to 0, so holding right for 1 s leaves X unchanged. Resuming
        // restores a timeScale of 1.
        Hold("pauseButton", 0.1f);
        Assert.Equal(0f, Time.timeScale);
        float x = X;
        Hold("rightButton2", 1);
        Assert.Equal(x, X);
        Hold("resume", 0.1f);
        Assert.Equal(1f, Time.timeScale);
        // Quitting from the pause menu sets game.Quit and leaves saved level 1.
        Hold("pauseButton", 0.1f);
        Hold("quit", 0.1f);
        Assert.True(game.Quit);
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
    }

    [Fact]
    public void Continue()
    {
        // A difficulty 3 run with the shotgun reaches the store, which saves level 2. The second
        // NewGame asks for difficulty 2, yet the run continues with the saved difficulty 3, cash
        // and weapon 2.
        NewGame(difficulty: 3);
        StartRun();
        Hold("weaponmarker", 0.1f);
        ReachStore();
        int cash = player.cash;
        NewGame(difficulty: 2);
        StartRun(intro: false);
        Assert.Equal(2, player.level);
        Assert.Equal(3, player.difficulty);
        Assert.Equal(cash, player.cash);
        Assert.Equal(2, player.weapon);
    }

    [Fact]
    public void Skins()
    {
        // Skin n selects the nth texture set in hick, ninja, clown, gore, cop, doc, worker order,
        // where index 1 is the body texture and index 17 the dead one. Only skins 2, 3 and 4 turn
        // on the bandana, clown hair and goredana. For example, skin 2 runs at 2.4 with a
        // damageIntake of 1.2.
        for (int skin = 1; skin <= 7; skin++)
        {
            NewGame(skin: skin);
            StartRun(intro: false);
            var textures = new[] { player.hickSkin, player.ninjaSkin, player.clownSkin, player.goreSkin, player.copSkin, player.docSkin, player.workerSkin }[skin - 1];
            Assert.Equal(textures[1], player.transform.Find("geometry").renderer.material.mainTexture);
            Assert.Equal(textures[17], player.deadTexture);
            Assert.Equal(skin == 2, player.bandana.enabled);
            Assert.Equal(skin == 3, player.clownHair.enabled);
            Assert.Equal(skin == 4, player.goredana.enabled);
            Assert.Equal(new[] { 1.8f, 2.4f, 2f, 1.8f, 1.6f, 1.8f, 1.8f }[skin - 1], player.runSpeed);
            Assert.Equal(new[] { 1f, 1.2f, 2f, 3f, 0.75f, 1f, 1f }[skin - 1], player.damageIntake);
        }
    }

    [Fact]
    public void Difficulty()
    {
        // For difficulties 1 to 3 the base attack is 2, 2 and 3, multiplied by 4 for zombies
        // slower than 0.5. A slow zombie on difficulty 3 therefore hits for 12.
        for (int difficulty = 1; difficulty <= 3; difficulty++)
        {
            NewGame(difficulty: difficulty);
            StartRun(intro: false);
            Assert.Equal(new[] { 2, 3, 3 }[difficulty - 1], player.minHealth);
            Assert.Equal(new[] { 0.67f, 0.75f, 0.95f }[difficulty - 1], player.minSpeed);
            Assert.Equal(new[] { 55, 30, 30 }[difficulty - 1], player.houseCashBaseline);
            var zombie = SpawnAhead();
            Assert.Equal(new[] { 2, 2, 3 }[difficulty - 1] * (zombie.moveSpeed < 0.5f ? 4 : 1), zombie.attackPower);
        }
    }

    [Fact]
    public void Tutorial()
    {
        // Demo mode plays itself. A balloon clone is active by 8 s, and the slot 0 zombie goes
        // underground within 15 s.
        NewGame(demo: true);
        StartRun(quiet: false, intro: false);
        game.Wait(8);
        Assert.Contains(Scene.Objects, g => g.name.StartsWith("balloon") && g.name.EndsWith("(Clone)") && g.activeInHierarchy);
        FramesUntil(() => player.zombieScripts[0].underground, 15);
        // A press is counted on each frame where the fire button graphic returns to y 0 from
        // another height. Exactly 8 presses happen before the player goes indoors, within 20 s.
        int presses = 0;
        float fireY = player.redButtonGraphic.localPosition.y;
        FramesUntil(() =>
        {
            if (fireY != 0 && player.redButtonGraphic.localPosition.y == 0) presses++;
            fireY = player.redButtonGraphic.localPosition.y;
            return player.indoors;
        }, 20);
        Assert.Equal(8, presses);
        // The tutorial ends with one kill, a switch to weapon 2 within 15 s and at least 35 cash.
        // Within another 15 s the menu is back with demo mode off.
        Assert.Equal(1, player.zombiesKilled);
        FramesUntil(() => player.weapon == 2, 15);
        Assert.True(player.cash >= 35);
        FramesUntil(() => player.menuCamera.active, 15);
        Assert.False(player.demoMode);
        Assert.Equal("menu", game.Screen());
    }

    [Fact]
    public void SmallScripts()
    {
        NewGame();
        // The splash still exists at 0.4 s and is destroyed by 0.6 s; a destroyed Unity object
        // compares as false.
        var splash = GameObject.Find("splash");
        game.Wait(0.4f);
        Assert.True(splash);
        game.Wait(0.2f);
        Assert.False(splash);
        // The menu fader starts opaque and is near half alpha 0.9 s later. edgeFinder and leftSide
        // sit just left of the menu camera's viewport edge.
        var fader = player.menuFader.renderer.material;
        Assert.Equal(1f, fader.color.a);
        game.Wait(0.9f);
        Assert.InRange(fader.color.a, 0.4f, 0.6f);
        var lens = game.menuCamera;
        Assert.InRange(lens.WorldToViewportPoint(lens.transform.Find("menuBG/edgeFinder").position).x, -0.05f, 0f);
        Assert.InRange(lens.WorldToViewportPoint(lens.transform.Find("menuSides/leftSide").position).x, -0.05f, 0f);
        StartRun();
        // A new balloon grows to at least 0.99 scale within 1 s. A cash loot icon is destroyed
        // between 3.9 s and 4.1 s after it appears.
        var balloon = (Transform)Object.Instantiate(player.balloon1, new Vector3(0, 0, 0), Quaternion.identity);
        game.Wait(1);
        Assert.InRange(balloon.localScale.x, 0.99f, 1f);
        var icon = (Transform)Object.Instantiate(player.lootIconCash, new Vector3(0, 0, 0), Quaternion.identity);
        game.Wait(3.9f);
        Assert.True(icon);
        game.Wait(0.2f);
        Assert.False(icon);
        // An activated wiper is mid-sweep after 0.3 s. By 0.9 s it has switched itself off and
        // rests at x 10.8.
        player.wiper.gameObject.active = true;
        game.Wait(0.3f);
        Assert.InRange(player.wiper.localPosition.x, -10.8f, 10.7f);
        game.Wait(0.6f);
        Assert.False(player.wiper.gameObject.active);
        Assert.Equal(10.8f, player.wiper.localPosition.x);
    }
}
