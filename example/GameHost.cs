/*
 * Drives the game from text. The constructor points PlayerPrefs at the chosen file, seeds Random
 * when a seed is given, and has SceneBuilder fill in the scene and the references held here. Frame
 * advances one fixed 1/30 s step and rebuilds the scene after a requested level load. Wait and
 * Hold are runs of frames; Hold places touches where ScreenPoint finds the named objects. Command
 * turns a line into these calls and answers with Screen's one-line summary.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>The inspector values a designer sets, and the host's own settings.</summary>
public class GameOptions
{
    public int? seed;
    public string prefs = "playerprefs.txt";
    public int difficulty = 2, playerSkin = 1, controlScheme = 1;
    public bool demoMode, godMode;
}

/// <summary>
/// Does the engine's part and no more: builds the scene, drives frames at a fixed step, feeds
/// touches and reads back what the screen shows.
/// </summary>
public class GameHost
{
    public const float Step = 1f / 30;
    public readonly GameOptions options;
    public Playercontrol player;
    public TitleScreenManager menu;
    public AIcontrol survivor;
    public Camera gameCamera, menuCamera;

    public GameHost(GameOptions options)
    {
        this.options = options;
        // Set before Load so that scripts in the first frame read this file. Setting it also drops
        // any values cached from another file.
        PlayerPrefs.path = options.prefs;
        if (options.seed.HasValue) UnityEngine.Random.seed = options.seed.Value;
        Load();
    }

    void Load()
    {
        Scene.Clear();
        SceneBuilder.Build(this, options);
    }

    public bool Quit => Scene.quitRequested;

    /// <summary>One frame; a level load asked for in it builds the scene anew.</summary>
    public void Frame()
    {
        Scene.Step(Step);
        // Loading after the step lets the frame that asked for it finish on the old scene.
        if (Scene.loadRequested) Load();
    }

    public void Wait(float seconds)
    {
        // Seconds round to whole steps: 1 s gives 30 frames, and 0.02 s gives round(0.6) = 1. The
        // loop stops early once the game quits.
        for (int i = 0, n = (int)Math.Round(seconds / Step); i < n && !Quit; i++) Frame();
    }

    Camera ActiveCamera => gameCamera.gameObject.activeInHierarchy ? gameCamera : menuCamera;

    /// <summary>Where the named object shows on the screen, or null when nothing shows it.</summary>
    public Vector2? ScreenPoint(string name)
    {
        // Exact names come first, then prefix matches such as "House1(Clone)" for "House1". The
        // first one inside the view wins.
        var shown = Scene.Objects.Where(g => g.activeInHierarchy && (g.name == name || g.name.StartsWith(name)))
            .OrderBy(g => g.name == name ? 0 : 1).ToList();
        foreach (var g in shown)
        {
            var box = g.GetComponent<BoxCollider>();
            var world = box ? g.transform.TransformPoint(box.center) : g.transform.position;
            var v = ActiveCamera.WorldToViewportPoint(world);
            // z > 0 means in front of the camera. Viewport 0..1 is scaled to pixels, so (0.5, 0.5)
            // is the screen centre.
            if (v.z > 0 && v.x >= 0 && v.x <= 1 && v.y >= 0 && v.y <= 1)
                return new Vector2(v.x * UnityEngine.Screen.width, v.y * UnityEngine.Screen.height);
        }
        return null;
    }

    /// <summary>Fingers on the named objects for that long, then lifted for a frame.</summary>
    public string Hold(string names, float seconds)
    {
        var points = new List<Vector2>();
        // Names joined by '+' are held together. If one is not on screen, the hold stops before
        // any touch is set.
        foreach (var name in names.Split('+'))
        {
            var p = ScreenPoint(name);
            if (p == null) return "nothing shows " + name;
            points.Add(p.Value);
        }
        Input.touches = points.ToArray();
        Wait(seconds);
        // One frame with no touches lets the scripts see the fingers lift.
        Input.touches = new Vector2[0];
        if (!Quit) Frame();
        return null;
    }

    /// <summary>Runs one command line; returns what to print.</summary>
    public string Command(string line)
    {
        var words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return null;
        float seconds = 0;
        // The last word is the time, read in the invariant culture, so "wait 1.5" parses in any
        // locale. A one-word line is never timed.
        bool timed = words.Length > 1 && float.TryParse(words[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
        switch (words[0])
        {
            case "hold" when words.Length == 3 && timed:
                return (Hold(words[1], seconds) is string missing ? missing + "\n" : "") + Screen();
            case "wait" when words.Length == 2 && timed:
                Wait(seconds);
                return Screen();
            case "look":
                return Screen();
            default:
                // The caller's input loop stops on "quit", so that word never reaches this switch.
                return "commands: hold NAME[+NAME] SECONDS, wait SECONDS, look, quit";
        }
    }

    static readonly string[] WeaponNames = { "", "pistol", "shotgun", "automatic", "explosive", "sustained" };

    /// <summary>One line of what a player would see.</summary>
    public string Screen()
    {
        var p = player;
        if (!gameCamera.gameObject.activeInHierarchy)
            return menu.timer > 2 ? "menu: touch to start" : "menu";
        var state = new List<string>();
        if (p.health <= 0) state.Add("dead");
        if (Time.timeScale == 0) state.Add("paused");
        if (p.indoors) state.Add(p.driving ? "driving" : "indoors");
        if (p.exitSequence == 2) state.Add("store");
        if (p.demoMode) state.Add("tutorial");
        // Uses the same index as WeaponNames, whose entry 0 is empty so that it lines up with
        // weapons 1-5.
        int ammo = new[] { 0, p.pistolAmmo, p.shotgunAmmo, p.automaticAmmo, p.explosiveAmmo, p.sustainedAmmo }[p.weapon];
        int zombies = p.zombieScripts.Count(z => z.enabled && z.health > 0);
        string text = FormattableString.Invariant(
            $"game{(state.Count > 0 ? " (" + string.Join(", ", state) + ")" : "")}: level {p.level} x {p.transform.position.x:F2} camera {gameCamera.transform.position.x:F2} health {p.health} lives {p.lives} cash {p.cash} {WeaponNames[p.weapon]} {ammo} zombies {zombies} kills {p.zombiesKilled} exit {p.exitSequence}");
        var house = GameObject.FindGameObjectsWithTag("House").OrderBy(h => Math.Abs(h.transform.position.x - p.transform.position.x)).FirstOrDefault();
        if (house) text += FormattableString.Invariant($" house {house.transform.position.x:F2}");
        if (p.masterHouseList[6]) text += FormattableString.Invariant($" {p.masterHouseList[6].name.Replace("(Clone)", "")} {p.masterHouseList[6].position.x:F2}");
        if (survivor.enabled) text += FormattableString.Invariant($" survivor {survivor.health} at {survivor.transform.position.x:F2}");
        return text;
    }
}
