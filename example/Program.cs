// The start: does the host's part that Unity does for the game. It builds the scenes the scripts
// expect (objects, names, tags, components and the fields the inspector would set), loads one,
// runs 60 frames a second and prints the log and, each second, where things stand.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// The scene name comes from args[0] (level1 if absent) and the run length in seconds from
    /// args[1] (5 if absent; int.Parse throws on text that is not a whole number). Frames count
    /// from 1, so 5 seconds run 300 frames and report after frames 60, 120, 180, 240 and 300.
    /// </summary>
    public static void Main(string[] args)
    {
        // Scenes must be registered before Load. Load looks the name up in a dictionary, so a name
        // that was never added throws KeyNotFoundException.
        AddScenes();
        Engine.Load(args.Length > 0 ? args[0] : "level1");
        int seconds = args.Length > 1 ? int.Parse(args[1]) : 5;
        for (int frame = 1; frame <= seconds * 60; frame++)
        {
            // Each frame advances by the same fixed step of 1/60 s, so a run always takes the same
            // steps.
            Engine.Frame(1f / 60);
            if (frame % 60 == 0)
            {
                Report(frame / 60);
            }
        }
    }

    static void Report(int second)
    {
        // Where gives an empty string for a name that is missing or inactive, so such objects
        // simply drop out of the line.
        string line = second + " s:" + Where("Main Camera") + Where("hazard") + Where("boss");
        // Only Level1 builds Sphere, along with hazard, CanvasControls and levelName, which the
        // next lines read without null checks. In the main menu the line ends after the positions.
        GameObject mask = GameObject.Find("Sphere");
        if (mask != null)
        {
            line += " hazard spin " + GameObject.Find("hazard").transform.localRotation
                + " mask scale " + mask.transform.localScale.x
                + " canvases " + (GameObject.Find("CanvasControls").GetComponent<Canvas>().enabled ? "shown" : "hidden")
                + " title \"" + GameObject.Find("levelName").GetComponent<Text>().text + "\"";
        }
        Console.WriteLine(line);
    }

    static string Where(string name)
    {
        GameObject obj = GameObject.Find(name);
        return obj == null ? "" : " " + name + " " + obj.transform.position;
    }

    public static void AddScenes()
    {
        // This order fixes the scene indices: mainmenu is 0 and level1 is 1, as
        // Application.loadedLevel and LoadLevel(int) see them.
        Engine.AddScene("mainmenu", MainMenu);
        Engine.AddScene("level1", Level1);
    }

    public static void MainMenu()
    {
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<menuController>();
        camera.AddComponent<storeBuy>();
        camera.AddComponent<social>();
        new GameObject("errorPurchaseDialog").AddComponent<Canvas>().enabled = false;
        new GameObject("errorConsumeDialog").AddComponent<Canvas>().enabled = false;
    }

    public static void Level1()
    {
        GameObject camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(-5, 3, -10);
        camera.AddComponent<smoothFollow>();
        itemSaver saver = camera.AddComponent<itemSaver>();
        // Each array holds one object, so itemSaver works on the PlayerPrefs keys item_crystal and
        // enemy_skeleton.
        saver.items = new GameObject[] { new GameObject("crystal") };
        saver.enemies = new GameObject[] { new GameObject("skeleton") };

        GameObject character = new GameObject("character");
        character.tag = "Player";
        character.AddComponent<charController>();
        character.AddComponent<BoxCollider2D>();
        new GameObject("Sphere");
        new GameObject("CanvasControls").AddComponent<Canvas>();
        new GameObject("CanvasWarning").AddComponent<Canvas>();
        new GameObject("CanvasFg").AddComponent<Canvas>();
        new GameObject("levelName").AddComponent<Text>();
        new GameObject("IAS").AddComponent<IAS>().admobID = "ADMOB_INTERSTITIAL_ID";
        new GameObject("platform").AddComponent<movableplatformController>();

        audioController sounds = new GameObject("AudioController").AddComponent<audioController>();
        // PlaySound matches clips by name, so only these four names can play. The boss tests look
        // for jump, dead, attack and footstepGround in the log.
        sounds.sounds = new AudioClip[] { Clip("jump"), Clip("dead"), Clip("attack"), Clip("footstepGround") };

        GameObject hazard = new GameObject("hazard");
        hazard.transform.position = new Vector3(10, 2, 0);
        BoneWreck wreck = hazard.AddComponent<BoneWreck>();
        wreck.amplitude = 2;
        wreck.torque = 5;
        wreck.smooth = 2;
        wreck.horizontal = true;
        wreck.startDelay = 0.5f;
        wreck.PosObj = new GameObject("marker");

        GameObject boss = new GameObject("boss");
        boss.transform.position = new Vector3(20, 0, 0);
        boss.transform.localScale = new Vector3(0.25f, 0.25f, 0);
        boss.AddComponent<Rigidbody2D>();
        boss.AddComponent<Animator>();
        // Child sets world positions, so groundCheckboss sits at (20, -0.5, 0) and axe at (20.5,
        // 0, 0).
        Child("groundCheckboss", boss, new Vector3(0, -0.5f, 0));
        GameObject weapon = Child("axe", boss, new Vector3(0.5f, 0, 0));
        // The axe's collider starts off; the swing test expects it on only during an attack.
        weapon.AddComponent<CircleCollider2D>().enabled = false;
        // The trail is a grandchild of boss, so deactivating or destroying an ancestor also hides
        // it from GameObject.Find.
        Child("axeTrailboss", weapon, Vector3.zero);
        bossEnemy bossScript = boss.AddComponent<bossEnemy>();
        bossScript.health = 3;
        bossScript.maxSpeed = 1;
        bossScript.maxSpeedInAir = 1;
        bossScript.movingRight = true;
        bossScript.onHardSurface = true;
        bossScript.doubleJumpEffect = new GameObject("jumpEffect");
        // Health starts at 3 here, so the tests read the bar as 2/3 once health drops to 2.
        bossScript.bossLife = new GameObject("bossLife").AddComponent<Slider>();

        Entry("mainmenu", new Vector3(-8, 0, 0));
        Entry("level1", new Vector3(30, 0, 0));
    }

    static AudioClip Clip(string name)
    {
        AudioClip clip = new AudioClip();
        clip.name = name;
        return clip;
    }

    static GameObject Child(string name, GameObject parent, Vector3 offset)
    {
        GameObject child = new GameObject(name);
        // Parenting comes first so that the position set next is stored as an offset from the
        // parent, and the child then follows later moves of the parent.
        child.transform.SetParent(parent.transform);
        child.transform.position = parent.transform.position + offset;
        return child;
    }

    /// <summary>
    /// A level entry is named like the scene it loads; its first child holds the sprite.
    /// </summary>
    static void Entry(string scene, Vector3 position)
    {
        GameObject entry = new GameObject(scene);
        entry.transform.position = position;
        entry.AddComponent<BoxCollider2D>();
        entry.AddComponent<addlevelLocker>().level2lock = scene;
        Child("sprite", entry, Vector3.zero).AddComponent<SpriteRenderer>();
    }
}
