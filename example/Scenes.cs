// The scenes as the engine would load them, built in code with the real scripts and their fields set
// as the Inspector would set them. No art: the reward sprite is a blank placeholder.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets._2D;

/// <summary>
/// Each scene is a method that Host.Load runs on an emptied Host.live; every object made here with
/// new GameObject joins Host.live at once, so the Awake pass after the build reaches all of them
/// except those that Prefab takes out.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// These serve both as GameObject.layer values and as bit positions: Enemy builds whatToHit as
    /// 1 &lt;&lt; 8 | 1 &lt;&lt; 10 = 1280, which takes in the player and ground cover but not
    /// layer 9, so a ray never stops at an enemy.
    /// </summary>
    public const int PlayerLayer = 8, EnemyLayer = 9, GroundLayer = 10;

    // "Menu" is build index 0, then every level.
    public static void Register()
    {
        // Build indices follow the order of the adds: Menu is 0, then four scenes per map with the
        // gun counting fastest, so map1-gun1 is 1, map2-gun1 is 5 and endless-gun2 is 1 + 4 * 4 +
        // 1 = 18, up to 20; every level scene runs the same Level builder.
        Host.scenes.Add(("Menu", Menu));
        foreach (string map in new[] { "map1", "map2", "map3", "map4", "endless" })
            for (int gun = 1; gun <= 4; gun++)
                Host.scenes.Add((map + "-gun" + gun, Level));
    }

    /// <summary>
    /// Positions are world positions; parent only decides activeInHierarchy, so hiding a parent
    /// hides its children from Click, tag searches and frames without moving them.
    /// </summary>
    static GameObject Add(string name, GameObject parent = null, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
    {
        GameObject g = new GameObject(name) { tag = tag };
        g.transform.parent = parent?.transform;
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    /// <summary>
    /// A null click leaves the button with no listener, so clicking it does nothing; the
    /// touch-screen buttons are made this way and are reached by their tags.
    /// </summary>
    static Button Button(string name, GameObject parent, Action click, string tag = "Untagged")
    {
        Button button = Add(name, parent, tag).AddComponent<Button>();
        if (click != null)
            button.onClick.AddListener(click);
        return button;
    }

    // Prefabs are held by the host and are not live.
    static Transform Prefab(GameObject g)
    {
        Host.live.Remove(g);
        return g.transform;
    }

    static void Menu()
    {
        // Chapter and Weapon start hidden, so Host.Click ignores their buttons until something
        // shows those panels; Map1 and Weapon1 are the only choice buttons not kept in the menu's
        // fields.
        MenuControl menu = Add("MenuControl").AddComponent<MenuControl>();
        menu.Main = Add("Main");
        menu.Chapter = Add("Chapter");
        menu.Weapon = Add("Weapon");
        menu.Chapter.SetActive(false);
        menu.Weapon.SetActive(false);
        menu.bestScore = Add("bestScore", menu.Main).AddComponent<Text>();
        Button("Play", menu.Main, menu.Play_SelectMap);
        Button("Exit", menu.Main, menu.Exit);
        Button("Map1", menu.Chapter, menu.Map1);
        menu.m2 = Button("Map2", menu.Chapter, menu.Map2);
        menu.m3 = Button("Map3", menu.Chapter, menu.Map3);
        menu.m4 = Button("Map4", menu.Chapter, menu.Map4);
        menu.m5 = Button("Map5", menu.Chapter, menu.Map5);
        Button("Weapon1", menu.Weapon, menu.Weapon1);
        menu.g2 = Button("Weapon2", menu.Weapon, menu.Weapon2);
        menu.g3 = Button("Weapon3", menu.Weapon, menu.Weapon3);
        menu.g4 = Button("Weapon4", menu.Weapon, menu.Weapon4);
    }

    // The one layout of every level; the player is built before the intro camera turns the touch screen off.
    static void Level()
    {
        // The briefing, pause and endless canvases each get their own Restart and Menu buttons and
        // start hidden, so among the same-named buttons a lookup that prefers active objects finds
        // the one on the canvas being shown.
        GameObject canvas = Add("Canvas");
        ButtonScripts buttons = canvas.AddComponent<ButtonScripts>();
        GameObject controls = buttons.ControllsCanvas = Add("ControlsCanvas", canvas);
        GameObject briefing = buttons.BriefingCanvas = Add("BriefingCanvas", canvas);
        GameObject pause = buttons.PauseCanvas = Add("PauseCanvas", canvas);
        GameObject endless = Add("EndlessCanvas", canvas);
        foreach (GameObject c in new[] { briefing, pause, endless })
        {
            c.SetActive(false);
            Button("Restart", c, buttons.Restart);
            Button("Menu", c, buttons.Menu);
        }
        Button("Return", pause, buttons.Return);
        // Each heart is tagged with its own name; as a child of ControlsCanvas it is found by tag
        // only while that canvas is active.
        for (int i = 1; i <= 5; i++)
            Add("h" + i, controls, "h" + i);
        GameObject touchScreen = Add("TouchScreen", controls);
        foreach (string tag in new[] { "LEFT", "RIGHT", "JUMP", "sArea", "sArea2", "MENU" })
            Button(tag, touchScreen, null, tag);
        Text time = Add("Time", briefing, "t2").AddComponent<Text>();
        Image reward = Add("Reward", briefing).AddComponent<Image>();
        Text score = Add("Score", endless).AddComponent<Text>();
        foreach (string tag in new[] { "Expl", "PistolSound", "music" })
            Add(tag, null, tag).AddComponent<AudioSource>();
        Add("MainCamera", null, "MainCamera", 0, 2, -10).AddComponent<Camera>();
        GameObject cameraPrefab = Add("Camera");
        cameraPrefab.AddComponent<Camera>();

        // The live player and the spare one in playerPrefab are built alike at (0, 1), the spawn
        // point's position; the intro camera gets the live one.
        Transform spawnPoint = Add("SpawnPoint", null, "Untagged", 0, 1).transform;
        PlayerStats player = Player(endless, score);
        GameMaster gm = Add("GameMaster").AddComponent<GameMaster>();
        gm.spawnPoint = spawnPoint;
        gm.playerPrefab = Prefab(Player(endless, score).gameObject);

        // Both enemies share these two prefabs, so a copy is named BulletTrail(Clone) or
        // MuzzleFlash(Clone) whichever enemy fired.
        Transform trail = Prefab(Add("BulletTrail"));
        trail.gameObject.AddComponent<MoveBulletTriall>();
        Transform flash = Prefab(Add("MuzzleFlash"));
        flash.gameObject.AddComponent<AutoDestroyMuzzleFlash>();
        Enemy("Enemy1", 20, trail, flash);
        Enemy("Enemy2", 30, trail, flash);

        // The triggers stand along x from 2 to 40 on layer 0, which is outside whatToHit, so they
        // never stop a shot; contact with them comes only from Host.Touch.
        Trigger("MedKit", 5).AddComponent<MedKit>();
        Trigger("Pikes", 8).AddComponent<Pikes>();
        Trigger("hPikes", 12).AddComponent<hPikes>();
        GameObject bomb = Trigger("Bomb", 15);
        bomb.AddComponent<Animator>();
        bomb.AddComponent<Bomb>();
        Trigger("PlayMusic", 2).AddComponent<PlayMusic>();
        Briefing end = Trigger("Briefing", 40).AddComponent<Briefing>();
        // A blank sprite whose name is all that shows.
        end.reward = new Sprite { name = "reward" };
        end.rewardcanvas = reward;
        end.ControllsCanvas = controls;
        end.BriefingCanvas = briefing;
        CameraFix fix = Trigger("CameraFix", 35).AddComponent<CameraFix>();
        // The bad camera is live at x 30 from the start; the good one is the Camera prefab, which
        // the intro camera also gets as its nextCamera.
        fix.badcamera = Add("BadCamera", null, "Untagged", 30, 2, -10).transform;
        fix.badcamera.gameObject.AddComponent<Camera>();
        fix.goodcamera = Prefab(cameraPrefab);
        fix.spawnPoint = Add("CameraSpawn", null, "Untagged", 35, 2, -10).transform;

        GameObject intro = Add("IntroCamera", null, "Untagged", -20, 2, -10);
        intro.AddComponent<Camera>();
        CamFix camFix = intro.AddComponent<CamFix>();
        camFix.nextCamera = fix.goodcamera;
        camFix.rota = spawnPoint;
        camFix.touchScreen = touchScreen;
        camFix.player = player;

        Parallaxing parallax = Add("Parallax").AddComponent<Parallaxing>();
        parallax.backgrounds = new[] { Add("Background1", null, "Untagged", 0, 0, 5).transform, Add("Background2", null, "Untagged", 0, 0, 2).transform };
    }

    static PlayerStats Player(GameObject endlessCanvas, Text scoreText)
    {
        // Layer 8 is in whatToHit, and the default 1 by 1 collider is the box an enemy's ray must
        // enter.
        GameObject g = Add("Player", null, "Player", 0, 1);
        g.layer = PlayerLayer;
        g.AddComponent<Collider2D>();
        PlayerStats stats = g.AddComponent<PlayerStats>();
        stats.endlessCanvas = endlessCanvas;
        stats.scoreText = scoreText;
        g.AddComponent<ButtonControl>();
        g.AddComponent<PlatformerCharacter2D>();
        g.AddComponent<ArmRotation>();
        return stats;
    }

    static void Enemy(string name, float x, Transform trail, Transform flash)
    {
        // The fire point is a separate object, not a child, half a unit left of the enemy and at
        // height 1.2: for Enemy1 at x 20 that is (19.5, 1.2).
        GameObject g = Add(name, null, "Enemy", x, 1);
        g.layer = EnemyLayer;
        g.AddComponent<Collider2D>();
        g.AddComponent<EnemyStats>();
        EnemyWeapon weapon = g.AddComponent<EnemyWeapon>();
        weapon.whatToHit = 1 << PlayerLayer | 1 << GroundLayer;
        weapon.firePoint = Add(name + "Arm", null, "Untagged", x - 0.5f, 1.2f).transform;
        weapon.BulletTrailPrefab = trail;
        weapon.MuzzleFlash = flash;
        g.AddComponent<EnemyRotateArm>().arm = weapon.firePoint;
    }

    static GameObject Trigger(string name, float x)
    {
        GameObject g = Add(name, null, "Untagged", x, 1);
        g.AddComponent<Collider2D>();
        return g;
    }
}
