using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game as the example does: the example's scene on the stand-in, the frame loop and
/// touches on the named controls.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
    protected GameHost game;
    protected Playercontrol player => game.player;
    protected float X => player.transform.position.x;

    protected GameHost NewGame(int seed = 7, int difficulty = 2, int skin = 1, bool demo = false, bool god = false)
    {
        game = new GameHost(new GameOptions { seed = seed, prefs = prefs, difficulty = difficulty, playerSkin = skin, demoMode = demo, godMode = god });
        return game;
    }

    /// <summary>Touches the title once the menu has faded in; with quiet, no zombie comes unasked.</summary>
    protected void StartRun(bool quiet = true, bool intro = true)
    {
        game.Wait(2.5f);
        Hold("title", 0.1f);
        if (quiet) { player.spawnCooldown = 1000; player.spawnCooldown2 = 1000; }
        if (intro) game.Wait(5);
    }

    protected void Hold(string names, float seconds) => Assert.Null(game.Hold(names, seconds));

    /// <summary>Walks with the right or left button until the player is within reach of x.</summary>
    protected void WalkTo(float x, float within = 0.1f)
    {
        var button = game.ScreenPoint(x < X ? "rightButton2" : "leftButton2").Value;
        Input.touches = new[] { button };
        for (int i = 0; i < 2000 && Math.Abs(X - x) > within; i++) game.Frame();
        Input.touches = new Vector2[0];
        game.Frame();
    }

    /// <summary>The game's own spawn brings one zombie in from the front, walking.</summary>
    protected ZombieScript SpawnAhead()
    {
        int slot = player.nextZombie;
        player.undergroundZombies = 0;
        player.spawnCooldown = 0;
        game.Frame();
        player.spawnCooldown = 1000;
        return player.zombieScripts[slot];
    }

    protected void FramesUntil(Func<bool> condition, float seconds = 20)
    {
        for (int i = 0; i < seconds / GameHost.Step && !condition(); i++) game.Frame();
        Assert.True(condition());
    }

    protected static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 1e-3f, $"{expected} != {actual}");

    protected Transform UI(string path) => player.UI.Find(path);

    public void Dispose() => File.Delete(prefs);
}
