/*
 * Builds the scene in code on every load: an inactive prefab holder, the game and menu cameras
 * with their children, the player and everything it references, the street, the store, the
 * survivor, twenty zombies, dirt patches and the prefabs. Scripts find objects by name, tag and
 * layer, so renaming one can break a lookup. The player's fields are filled by a reflection pass
 * for sounds, textures, loot icons and balloons, and by plain assignments for the rest. The game
 * camera is switched off last, and only then does the host get its references.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds, in code, the scene that the scripts look up: names, tags, layers and inspector values.
/// Art is blank placeholders: textures, sounds and clips with a plain length.
/// </summary>
public static class SceneBuilder
{
    /// <summary>
    /// The six touch buttons use ControlLayer; store icons, houses and vehicles use TouchLayer;
    /// resume and quit use PauseLayer.
    /// </summary>
    public const int ControlLayer = 8, TouchLayer = 9, PauseLayer = 10;

    /// <summary>
    /// Names of the player's AudioSource fields whose sources loop; every other sound field gets a
    /// source that does not loop.
    /// </summary>
    static readonly string[] LoopSounds = { "chainsawIdleSound", "flamerLoopSound", "laserLoopSound", "engineLoopSound", "helicopterSound" };

    public static void Build(GameHost host, GameOptions options)
    {
        var prefabs = Obj("Prefabs", null); // inactive holder: prefabs are not in the scene until instantiated
        // With the holder inactive, prefab children are not active in the hierarchy, so their
        // scripts are not woken or updated and ScreenPoint ignores them.
        prefabs.active = false;

        // The cameras, the game's inactive until a run starts.
        var camera = Lens("Main Camera", 0.8321476f);
        var gameCamera = camera.gameObject;
        var myListener = gameCamera.GetComponent<AudioListener>();
        // At first only the menu's listener hears; TitleScreenManager swaps the two when a run
        // starts.
        myListener.enabled = false;
        var menuLens = Lens("menuCamera", 50);
        var menuCamera = menuLens.gameObject;
        var menuListener = menuCamera.GetComponent<AudioListener>();
        // The title script lives on the menu camera's object, so deactivating that object also
        // stops its Update.
        var menuScript = menuCamera.AddComponent<TitleScreenManager>();

        // The menu: background, sides, fader, title and a splash that goes away.
        Background("menuBG", menuLens, 20);
        var sides = Obj("menuSides", menuCamera.transform);
        var menuFixer = sides.AddComponent<MenuFixer>();
        // MenuFixer gets two side markers at local x -1 and +1, 15 units ahead, plus the menu
        // lens.
        menuFixer.leftSide = Obj("leftSide", sides.transform, -1, 0, 15).transform;
        menuFixer.rightSide = Obj("rightSide", sides.transform, 1, 0, 15).transform;
        menuFixer.cameraLens = menuLens;
        var menuFader = Obj("menuFader", menuCamera.transform, 0, 0, 1);
        Rend(menuFader);
        menuFader.AddComponent<Fadein>();
        Rend(Obj("title", menuCamera.transform, 0, 0.3f, 12));
        Rend(Obj("splash", menuCamera.transform, 0, -0.5f, 12)).gameObject.AddComponent<SelfDestruct>();

        // The game camera's children: background, fader, wiper, level texts and the UI.
        var gameBGFixer = Background("gameBG", camera, 40);
        // These two flags mark this background as the game's, not the menu's.
        gameBGFixer.menuBG = false;
        gameBGFixer.gameBG = true;
        var fader = Obj("fader", gameCamera.transform, 0, 0, 1);
        Rend(fader);
        fader.AddComponent<Fadein>();
        // Fader and wiper start inactive; their Fadein and Wiper scripts run only while their
        // objects are active.
        fader.active = false;
        var wiper = Obj("wiper", gameCamera.transform, 10.8f, 0, 15);
        // Turned half a turn about y like the cameras, and placed 10.8 units to the side of the
        // view.
        wiper.transform.localRotation = Quaternion.Euler(0, 180, 0);
        Rend(wiper);
        wiper.AddComponent<Wiper>();
        wiper.active = false;
        var levelClear = Obj("levelClear", gameCamera.transform, 0, 0.5f, 10);
        // Both level texts start with their renderers off; levelClear carries one 1 s clip.
        Rend(levelClear).enabled = false;
        Anim(levelClear, ("levelclear", 1f));
        var levelText = Obj("levelText", gameCamera.transform, 0, 0.5f, 10);
        Rend(levelText).enabled = false;

        // The UI root is 10 units ahead of the game camera. Its four corner anchors sit at x ±1.5
        // and y ±1.0, and each control hangs off one of them.
        var ui = Obj("UI", gameCamera.transform, 0, 0, 10).transform;
        var topLeft = Obj("corner_topLeft", ui, -1.5f, 1.0f, 0).transform;
        var topRight = Obj("corner_topRight", ui, 1.5f, 1.0f, 0).transform;
        var bottomLeft = Obj("corner_bottomLeft", ui, -1.5f, -1.0f, 0).transform;
        var bottomRight = Obj("corner_bottomRight", ui, 1.5f, -1.0f, 0).transform;
        // The three ammo markers sit at x 0.67, 0.79 and 0.91 (0.55 + 0.12 i) from the top-left
        // corner; the five cash markers run from x -0.12 to -0.60 from the top-right.
        for (int i = 1; i <= 3; i++) Obj("ammomarker" + i, topLeft, 0.55f + 0.12f * i, -0.1f, 0);
        for (int i = 1; i <= 5; i++) Obj("cashmarker" + i, topRight, -0.12f * i, -0.1f, 0);
        var weaponmarker = Obj("weaponmarker", topLeft, 0.25f, -0.15f, 0);
        var pauseButton = Obj("pauseButton", topRight, -0.2f, -0.45f, 0);
        var rightButton = Obj("rightButton2", bottomLeft, 0.75f, 0.25f, 0);
        var leftButton = Obj("leftButton2", bottomLeft, 0.25f, 0.25f, 0);
        var redButton = Obj("redButton1", bottomRight, -0.25f, 0.25f, 0);
        var greenButton = Obj("greenButton1", bottomRight, -0.75f, 0.25f, 0);
        // These six are the touch buttons; the same six lead the buttons array below.
        foreach (var b in new[] { weaponmarker, pauseButton, rightButton, leftButton, redButton, greenButton }) b.layer = ControlLayer;
        // Pause text and pause fader start at local y -10, out of view. Resume and quit are
        // children of the text.
        var pauseText = Obj("pauseText", ui, 0, -10, 0);
        Rend(pauseText);
        var resume = Obj("resume", pauseText.transform, -0.4f, -0.4f, 0);
        var quit = Obj("quit", pauseText.transform, 0.4f, -0.4f, 0);
        resume.layer = quit.layer = PauseLayer;
        var pauseFader = Obj("pauseFader", ui, 0, -10, 0.5f);
        Rend(pauseFader);
        // Sprites are named "cash" + d + p and "ammo" + d + p for d 0-9; for example, d 7 and p 3
        // give "cash73". That makes 40 cash and 30 ammo objects, all parked at local y 3.
        for (int d = 0; d <= 9; d++)
        {
            for (int p = 1; p <= 4; p++) Rend(Obj("cash" + d + p, ui, 0, 3, 0));
            for (int p = 1; p <= 3; p++) Rend(Obj("ammo" + d + p, ui, 0, 3, 0));
        }
        // Ten more sprites named "11", "12" through "51", "52", parked at local x 9.
        for (int w = 1; w <= 5; w++) { Rend(Obj(w + "1", ui, 9, 0, 0)); Rend(Obj(w + "2", ui, 9, 0, 0)); }
        var dollarSign = Obj("dollarSign", ui, 0, 3, 0);
        // The bar holder is squashed to 0.4 by 0.05; the second bar sits 0.01 behind the first.
        var bars = Obj("healthBars", topLeft, 0.3f, -0.35f, 0).transform;
        bars.localScale = new Vector3(0.4f, 0.05f, 1);
        var healthBar1 = Obj("healthBar1", bars, 0, 1, 0);
        var healthBar2 = Obj("healthBar2", bars, 0, 1, 0.01f);

        // The player, under "Scripts", which restartLevel broadcasts gameStart to.
        var scripts = Obj("Scripts", null);
        // The player starts at x 6.093491, the same x as levelStart below.
        var playerObject = Obj("Player", scripts.transform, 6.093491f, 0, 0);
        playerObject.tag = "Player";
        Rend(Obj("geometry", playerObject.transform));
        Obj("weaponarm", Obj("Uberroot", playerObject.transform).transform);
        // melee comes first, so Anim makes it the default clip. Six clips follow for each s from 1
        // to 6, 38 clips in all.
        var playerClips = new[] { ("melee", 0.6f), ("death", 1.5f) }.ToList();
        for (int s = 1; s <= 6; s++)
            playerClips.AddRange(new[] { ("idle" + s, 1f), ("run" + s, 0.8f), ("fire" + s, 0.3f), ("runningfire" + s, 0.3f), ("ping" + s, 0.3f), ("enter" + s, 0.5f) });
        Anim(playerObject, playerClips.ToArray());
        // This is the only AudioSource on the player's own object; the field pass below gives each
        // AudioSource field a separate object under Sounds.
        var music = playerObject.AddComponent<AudioSource>();
        music.loop = true;
        var player = playerObject.AddComponent<Playercontrol>();
        host.player = player;

        // Placeholders for every sound and texture the player names.
        var sounds = Obj("Sounds", null).transform;
        // Reflection over public instance fields. Each AudioSource field gets its own object named
        // after the field, each Texture2D a blank texture of that name, and each Texture2D[] 18
        // textures suffixed 0-17. Fields of other types are left to the assignments that follow.
        foreach (var f in typeof(Playercontrol).GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (f.FieldType == typeof(AudioSource))
            {
                var source = Obj(f.Name, sounds).AddComponent<AudioSource>();
                source.loop = LoopSounds.Contains(f.Name);
                f.SetValue(player, source);
            }
            else if (f.FieldType == typeof(Texture2D)) f.SetValue(player, new Texture2D(f.Name));
            else if (f.FieldType == typeof(Texture2D[])) f.SetValue(player, Enumerable.Range(0, 18).Select(i => new Texture2D(f.Name + i)).ToArray());
        }

        // Options are copied on every build, so a level load keeps them.
        player.difficulty = options.difficulty;
        player.playerSkin = options.playerSkin;
        player.demoMode = options.demoMode;
        player.controlScheme = options.controlScheme;
        player.godMode = options.godMode;
        player.explosiveTier = 0;
        player.sustainedTier = 0;
        player.pistolDamage = new[] { 4, 7, 12 };
        player.shotgunDamage = new[] { 6, 9, 13 };
        player.automaticDamage = new[] { 2, 3, 5 };
        player.explosiveDamage = new[] { 10, 16, 25 };
        player.sustainedDamage = new[] { 1, 2, 3 };
        player.sustainedRange = new[] { 1.4f, 2.2f, 3.5f };
        player.automaticROF = new[] { 0.12f, 0.09f, 0.06f };
        player.fastZombieTable = new[] { 90, 85, 80, 75, 70 };
        player.slowZombieTable = new[] { 5, 8, 10, 12, 15 };
        // Seven empty slots; GameHost.Screen reports slot 6 once it is filled.
        player.masterHouseList = new Transform[7];
        player.zombieList = new GameObject[0];
        player.meleeWeaponRenderer = Rend(Obj("meleeWeapon", playerObject.transform, -0.3f, 0.8f, 0));
        player.meleeWeaponRenderer.enabled = false;
        player.bandana = Rend(Obj("bandana", playerObject.transform, 0, 1.6f, 0));
        player.clownHair = Rend(Obj("clownHair", playerObject.transform, 0, 1.7f, 0));
        player.goredana = Rend(Obj("goredana", playerObject.transform, 0, 1.6f, 0));
        player.shellReference = Obj("shellReference", playerObject.transform, 0, 0.9f, 0).transform;
        player.pauseText = pauseText.transform;
        player.pauseFader = pauseFader.transform;
        player.menuCamera = menuCamera;
        player.menuFader = menuFader;
        player.menuScript = menuScript;
        menuScript.playerScript = player;
        player.dollarSign = dollarSign.transform;
        player.healthBar1 = healthBar1.transform;
        player.healthBar2 = healthBar2.transform;
        player.wiper = wiper.transform;
        player.fader = fader;
        player.cameraTransform = gameCamera.transform;
        player.cameraCamera = camera;
        player.UI = ui;
        // Each of the four movement and action buttons gets a child named graphic, pushed down
        // 4.37 or 3 units.
        player.rightButtonGraphic = Obj("graphic", rightButton.transform, 0, -4.37f, 0).transform;
        player.leftButtonGraphic = Obj("graphic", leftButton.transform, 0, -4.37f, 0).transform;
        player.redButtonGraphic = Obj("graphic", redButton.transform, 0, -3, 0).transform;
        player.greenButtonGraphic = Obj("graphic", greenButton.transform, 0, -3, 0).transform;
        player.menuListener = menuListener;
        player.myListener = myListener;
        player.levelClearTextRenderer = levelClear.renderer;
        player.levelClearTextAnimation = levelClear.animation;
        player.levelTextObject = levelText;
        player.levelTextRenderer = levelText.renderer;
        // controlMask covers ControlLayer and TouchLayer: (1 << 8) | (1 << 9) = 768. pauseMask is
        // 1 << 10 = 1024.
        player.controlMask = (1 << ControlLayer) | (1 << TouchLayer);
        player.pauseMask = 1 << PauseLayer;
        player.topLeftCorner = topLeft;
        player.topRightCorner = topRight;
        player.bottomLeftCorner = bottomLeft;
        player.bottomRightCorner = bottomRight;
        // Eight entries, all 0.3 by 0.3 by 0.05, in a fixed order: the six touch buttons, then
        // resume and quit.
        var buttonSize = new Vector3(0.3f, 0.3f, 0.05f);
        player.buttons = new[] { weaponmarker, pauseButton, rightButton, leftButton, redButton, greenButton, resume, quit }
            .Select(g => new colliderAssignment { GO = g, scale = buttonSize }).ToArray();

        // The street: level bounds, sidewalk tiles, debris pools, explosion, flash and laser.
        player.levelStart = Obj("levelStart", null, 6.093491f, 0, 0).transform;
        player.levelEnd = Obj("levelEnd", null, -10, 0, 0).transform;
        player.sidewalk1 = Rend(Obj("sidewalk1", null, 4, 0, 0)).transform;
        player.sidewalk2 = Rend(Obj("sidewalk2", null, -4, 0, 0)).transform;
        var depot = Obj("shellCasingDepot", null).transform;
        player.shellCasingDepot = depot;
        // Each debris pool is parked at y -5 under the depot and named pool + index, such as
        // shell1 to shell18. That makes 85 objects, all tagged Debris.
        foreach (var (pool, count) in new[] { ("shell", 18), ("shotty", 2), ("blood", 15), ("brains", 5), ("spleen", 5), ("organ", 5), ("eyeball", 5), ("limb", 5), ("pile", 5), ("bonepile", 5), ("puddle", 15) })
            for (int i = 1; i <= count; i++) Rend(Obj(pool + i, depot, 0, -5, 0)).gameObject.tag = "Debris";
        // Explosion, white flash and laser are parked below the street at y -5, -10 and -15.
        player.explosion = Obj("explosion", null, 0, -5, 0).transform;
        player.explosionRenderer = Rend(player.explosion.gameObject);
        player.whiteFlash = Obj("whiteFlash", null, 0, -10, 0).transform;
        player.whiteFlashRenderer = Rend(player.whiteFlash.gameObject);
        player.laserRoot = Obj("laser", null, 0, -15, 0).transform;
        player.laserAnimation = Anim(player.laserRoot.gameObject, ("laser", 0.3f));

        // The store, raised by generateStore; updateStore shows one icon a slot.
        var store = Obj("store", null, 0, -10, -1.4f).transform;
        player.store = store;
        var root = Obj("ROOT", store).transform;
        // Two objects are both named ROOT: one directly under store holds slots 1-6, and one under
        // storeAddendum holds slot 7.
        var addendum = Obj("ROOT", Obj("storeAddendum", store).transform).transform;
        // Sized 8 so that slot n is anims[n]; index 0 stays null.
        var anims = new Transform[8];
        for (int n = 1; n <= 7; n++)
        {
            // Slots step 0.9 along x, from slot 1 at 2.7 to slot 7 at 3.6 - 6.3 = -2.7, all at y
            // 1.0.
            anims[n] = Obj("slot" + n + "Anim", n == 7 ? addendum : root, 3.6f - 0.9f * n, 1.0f, 0).transform;
            // Icon counts are 2 for slot 1, 3 for slots 2-5, 1 for slot 6 and 2 for slot 7, 17 in
            // all.
            int icons = n == 1 ? 2 : n == 6 ? 1 : n == 7 ? 2 : 3;
            for (int k = 1; k <= icons; k++)
            {
                // The medic is always on sale: updateStore neither hides nor raises it.
                var icon = Obj(n == 6 ? "slot6" : "slot" + n + k, anims[n], 0, n == 6 ? 0 : -4, 0);
                // Icons are named slot + n + k, such as slot23, and parked at local y -4. The
                // single slot-6 icon is named slot6, sits at y 0 and is not tagged storeIcon.
                if (n != 6) icon.tag = "storeIcon";
                icon.layer = TouchLayer;
                Rend(icon);
                // Every icon is on TouchLayer with a 0.8 by 0.8 collider, so ScreenPoint aims at
                // the collider's centre.
                icon.AddComponent<BoxCollider>().size = new Vector3(0.8f, 0.8f, 0.1f);
            }
        }
        player.storeAnim1 = anims[1]; player.storeAnim2 = anims[2]; player.storeAnim3 = anims[3]; player.storeAnim4 = anims[4];
        player.storeAnim5 = anims[5]; player.storeAnim6 = anims[6]; player.storeAnim7 = anims[7];
        // Only slots 1-5 get an ammoText child, and all share that name.
        player.ammoText1 = Obj("ammoText", anims[1], 0, 0.6f, 0).transform;
        player.ammoText2 = Obj("ammoText", anims[2], 0, 0.6f, 0).transform;
        player.ammoText3 = Obj("ammoText", anims[3], 0, 0.6f, 0).transform;
        player.ammoText4 = Obj("ammoText", anims[4], 0, 0.6f, 0).transform;
        player.ammoText5 = Obj("ammoText", anims[5], 0, 0.6f, 0).transform;

        // The survivor, out of sight until a survivor house sends it out.
        var survivorObject = Obj("survivor", null, 8, -10, 0);
        // Tagged AI, with its script off; GameHost.Screen reports the survivor only while the
        // script is enabled.
        survivorObject.tag = "AI";
        var ai = survivorObject.AddComponent<AIcontrol>();
        ai.enabled = false;
        ai.myTransform = survivorObject.transform;
        // fire1 comes first and so becomes the default clip.
        ai.myAnimation = Anim(survivorObject, ("fire1", 0.3f), ("fire2", 0.3f), ("runningfire1", 0.3f), ("runningfire2", 0.3f), ("run1", 0.8f), ("run2", 0.8f),
            ("idle1", 1f), ("idle2", 1f), ("ping1", 0.3f), ("ping2", 0.3f), ("death", 1.5f), ("enter1", 0.5f), ("enter2", 0.5f));
        ai.myRenderer = Rend(Obj("geometry", survivorObject.transform));
        Obj("weaponarm", Obj("Uberroot", survivorObject.transform).transform);
        ai.shellReference = Obj("shellReference", survivorObject.transform, 0, 0.9f, 0).transform;
        ai.bandana = Rend(Obj("bandana", survivorObject.transform, 0, 1.6f, 0));
        ai.clownHair = Rend(Obj("clownHair", survivorObject.transform, 0, 1.7f, 0));
        ai.goredana = Rend(Obj("goredana", survivorObject.transform, 0, 1.6f, 0));
        // The survivor and the player hold references to each other.
        ai.playerScript = player;
        ai.playerTransform = playerObject.transform;
        player.AIScript = ai;
        player.AITransform = survivorObject.transform;

        // The pool of 20 zombies and four dirt patches.
        player.zombieObjects = new GameObject[20];
        player.zombieScripts = new ZombieScript[20];
        player.zombieAnims = new Animation[20];
        player.zombiePen = new Transform[20];
        for (int i = 0; i < 20; i++)
        {
            // Zombies are named zombie1 to zombie20 and start at y -10, z 0.17, tagged DeadZombie
            // with their scripts disabled. GameHost.Screen counts only enabled ones with health
            // above 0.
            var z = Obj("zombie" + (i + 1), null, 0, -10, 0.17f);
            z.tag = "DeadZombie";
            Rend(Obj("zombiegeo", z.transform));
            var uber = Obj("uberroot", z.transform).transform;
            foreach (var part in new[] { "blood1", "blood2", "blood3", "blood4", "head", "leftarm", "rightarm", "torso" }) Obj(part, uber);
            // walk is the first clip and so the default.
            player.zombieAnims[i] = Anim(z, ("walk", 1f), ("emerge", 1.2f), ("ping1", 0.3f), ("ping2", 0.3f), ("ping3", 0.3f), ("ping4", 0.3f), ("headshot", 1f),
                ("splatterdeath", 1f), ("decap", 1f), ("chainsawed", 0.5f), ("burn", 0.8f), ("zap", 0.5f), ("ash", 1f), ("attack", 0.4f), ("victory", 1f));
            var zs = z.AddComponent<ZombieScript>();
            zs.enabled = false;
            zs.cameraTransform = gameCamera.transform;
            zs.burnTexture = new Texture2D("burnTexture");
            zs.ashTexture = new Texture2D("ashTexture");
            zs.blueAshTexture = new Texture2D("blueAshTexture");
            zs.zapTexture = new Texture2D("zapTexture");
            player.zombieObjects[i] = z;
            player.zombieScripts[i] = zs;
            // zombieObjects, zombieScripts, zombieAnims and zombiePen all use index i for the same
            // zombie.
            player.zombiePen[i] = z.transform;
        }
        player.dirtList = new Transform[4];
        player.dirtAnimList = new Animation[4];
        for (int i = 0; i < 4; i++)
        {
            // Dirt patches sit at y -10, z 0.24, each with a 0.5 s clip.
            var dirt = Obj("dirt" + (i + 1), null, 0, -10, 0.24f);
            Rend(dirt);
            player.dirtList[i] = dirt.transform;
            player.dirtAnimList[i] = Anim(dirt, ("dirt", 0.5f));
        }

        // Prefabs: houses, vehicles, loot icons and tutorial balloons.
        player.housePrefab1 = House("House1", prefabs);
        player.housePrefab2 = House("House2", prefabs);
        player.housePrefab3 = House("House3", prefabs);
        player.housePrefab4 = House("House4", prefabs);
        player.carPrefab = Vehicle("sportsCar", prefabs);
        player.plowPrefab = Vehicle("snowPlow", prefabs);
        player.emsPrefab = Vehicle("Ambulance", prefabs);
        player.heliPrefab = Vehicle("Helicopter", prefabs);
        // GetFields() with no flags returns public fields. Each one whose name starts with
        // lootIcon gets an inactive prefab of that name with TimedSelfDestruct.
        foreach (var f in typeof(Playercontrol).GetFields().Where(f => f.Name.StartsWith("lootIcon")))
        {
            var icon = Obj(f.Name, prefabs.transform);
            Rend(icon);
            icon.AddComponent<TimedSelfDestruct>();
            f.SetValue(player, icon.transform);
        }
        foreach (var f in typeof(Playercontrol).GetFields().Where(f => f.Name.StartsWith("balloon")))
        {
            var balloon = Obj(f.Name, prefabs.transform);
            // Balloons are built the same way and scaled to 0.2.
            balloon.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
            Rend(balloon);
            balloon.AddComponent<TutorialBalloon>();
            f.SetValue(player, balloon.transform);
        }

        // The game camera is switched off only after all its children are built, so their scripts
        // stay asleep and the menu shows first.
        gameCamera.active = false;
        // The host's references are set last; Screen and ScreenPoint rely on them.
        host.gameCamera = camera;
        host.menuCamera = menuLens;
        host.menu = menuScript;
        host.survivor = ai;
    }

    /// <summary>A camera looking back along -z, so world +x shows on the left of the screen.</summary>
    static Camera Lens(string name, float y)
    {
        // Both cameras sit at z 24.37534 and differ only in the height passed in; each has its own
        // AudioListener.
        var g = Obj(name, null, 0, y, 24.37534f);
        g.transform.localRotation = Quaternion.Euler(0, 180, 0);
        g.AddComponent<AudioListener>();
        var lens = g.AddComponent<Camera>();
        lens.fieldOfView = 14;
        return lens;
    }

    /// <summary>A background in front of the camera, grown by BGFixer until its edge leaves the screen.</summary>
    static BGFixer Background(string name, Camera lens, float distance)
    {
        var bg = Obj(name, lens.transform, 0, 0, distance);
        Rend(bg);
        var fixer = bg.AddComponent<BGFixer>();
        // edgeFinder sits at local x -1 of the background; this is the edge BGFixer watches.
        fixer.edgeFinder = Obj("edgeFinder", bg.transform, -1, 0, 0).transform;
        fixer.cameraLens = lens;
        fixer.BG = bg.transform;
        return fixer;
    }

    static Transform House(string name, GameObject prefabs)
    {
        var house = Obj(name, prefabs.transform);
        // The House tag lets GameHost.Screen find the nearest house, and TouchLayer puts houses
        // under controlMask.
        house.tag = "House";
        house.layer = TouchLayer;
        var script = house.AddComponent<HouseScript>();
        // The looted look is a blank texture named after the house, such as House1Looted.
        script.altTexture = new Texture2D(name + "Looted");
        Anim(house, ("door", 0.5f), ("enter", 0.5f), ("idle", 1f), ("drive", 1f));
        var collider = house.AddComponent<BoxCollider>();
        // Centred 1.5 up, the 3-unit-tall collider spans y 0 to 3 from the house's base, so
        // ScreenPoint's touches land at mid-height.
        collider.size = new Vector3(3, 3, 0.5f);
        collider.center = new Vector3(0, 1.5f, 0);
        Obj("DoorMarker", house.transform, 0, 0, 1.5f);
        Rend(Obj("houseGeo", house.transform));
        return house.transform;
    }

    static Transform Vehicle(string name, GameObject prefabs)
    {
        var vehicle = Obj(name, prefabs.transform);
        vehicle.layer = TouchLayer;
        Anim(vehicle, ("idle", 1f), ("enter", 0.5f), ("drive", 1f), ("door", 0.5f));
        var collider = vehicle.AddComponent<BoxCollider>();
        // The collider rests on y 0. The front and back markers sit at its ends, with front toward
        // -x, the way the street runs.
        collider.size = new Vector3(3, 1.5f, 1);
        collider.center = new Vector3(0, 0.75f, 0);
        Obj("front", vehicle.transform, -1.5f, 0, 0);
        Obj("back", vehicle.transform, 1.5f, 0, 0);
        Rend(vehicle);
        return vehicle.transform;
    }

    static GameObject Obj(string name, Transform parent, float x = 0, float y = 0, float z = 0)
    {
        // A null parent makes a root object; the position is local to the parent.
        var g = new GameObject(name, parent);
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    /// <summary>
    /// Returns the object's renderer, adding one only when it has none, so a second call gives the
    /// same renderer.
    /// </summary>
    static Renderer Rend(GameObject g) => g.GetComponent<Renderer>() ?? g.AddComponent<Renderer>();

    static Animation Anim(GameObject g, params (string name, float length)[] clips)
    {
        // The first clip added becomes the default for Play().
        var a = g.AddComponent<Animation>();
        foreach (var (name, length) in clips) a.AddClip(name, length);
        return a;
    }
}
