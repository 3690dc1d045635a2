// The scene layouts that the Unity editor would hold: the Menu and GamePlay scenes built from the
// game's own classes, registered with the engine stand-in.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using HWRWeaponSystem;
using UnityStandardAssets.Utility;

public static class Scenes
{
    // Enemies per level, as LevelHandler counts them; robot prices, robot 0 free.
    static readonly int[] enemies = { 4, 5, 8, 6, 9, 11, 8, 6, 13, 6 };
    static readonly int[] prices = { 0, 5000, 8000, 15000, 25000, 40000 };

    // Registers the scenes and loads the menu.
    public static void Start()
    {
        Engine.Register("Menu", Menu);
        Engine.Register("GamePlay", GamePlay);
        SceneManager.LoadScene("Menu");
        Commands.Frame();
    }

    static void Menu()
    {
        var cam = Camera();
        var ui = Obj("MenuUI");
        var menu = ui.AddComponent<MenuUIManager>();
        ui.AddComponent<AudioSource>();
        menu.buttonSound = Clip("Button", 0.2f);
        menu.mainMenuBg = Screen("MainMenu", ui);
        menu.robotSelectionBg = Screen("RobotSelection", ui);
        menu.robotSelectionBgFireButton = Obj("FireButton", ui, false);
        menu.levelSelectionBg = Screen("LevelSelection", ui);
        menu.loading = Obj("Loading", ui, false);
        menu.exitPanel = Obj("ExitPanel", ui);

        var selection = Obj("Robots").AddComponent<RobotSelection>();
        selection.cameraAnim = Anim(cam, "RobotViewAnim");
        selection.RobotsPrices = prices;
        selection.Robots = Enumerable.Range(0, prices.Length).Select(i =>
        {
            var robot = Obj("Robot" + i, selection.gameObject);
            robot.AddComponent<WeaponController>().WeaponLists = Guns(robot, i);
            return robot;
        }).ToArray();
        selection.totalCashText = Label("CashText", menu.robotSelectionBg);
        selection.priceText = Label("PriceText", menu.robotSelectionBg);
        selection.playButton = Obj("PlayButton", menu.robotSelectionBg);
        selection.buyButton = Obj("BuyButton", menu.robotSelectionBg, false);
    }

    static void GamePlay()
    {
        var follow = Camera().AddComponent<SmoothFollow>();
        Obj("HitDirection").AddComponent<hitDirection>();

        var ui = Obj("GameUI");
        var game = ui.AddComponent<GameUIController>();
        game.audioSource = ui.AddComponent<AudioSource>();
        game.buttonSound = Clip("Button", 0.2f);
        game.totalTargetText = Label("KillCounter", ui);
        game.objectiveDialogue = Obj("ObjectiveDialogue", ui, false);
        game.objectiveText = Label("ObjectiveText", game.objectiveDialogue);
        game.objectives = Enumerable.Range(1, enemies.Length).Select(l => "Level " + l + ": destroy the " + enemies[l - 1]
            + " robots" + (l == 2 ? " to find the planted bomb" : "") + ", then hold the goal zone for 5 seconds").ToArray();
        game.GamePausedDialogue = Obj("PauseDialogue", ui, false);
        game.GameFailedDialogue = Obj("FailedDialogue", ui, false);
        game.GameCompletedDialogue = Obj("CompletedDialogue", ui, false);
        game.timeUpDialogue = Obj("TimeUpDialogue", ui, false);
        game.bombalertText = Label("BombAlert", ui, "The bomb went off", false).gameObject;

        // Each level runs along +z from the start: enemies from z = 40, the goal zone at z = 100.
        var levels = Obj("LevelHandler").AddComponent<LevelHandler>();
        levels.levelObjectives = Enumerable.Range(1, enemies.Length).Select(l =>
        {
            var objective = Obj("Level" + l + "Objective", levels.gameObject, false);
            var goal = Obj("GoalZone", objective, tag: "GameCompleteTrigger", at: new Vector3(0, 0, 100));
            Sphere(goal, 3, true);
            Obj("BombSphere", goal, false);
            return objective;
        }).ToArray();
        levels.plantedBomb = Obj("PlantedBomb", levels.gameObject);

        var spawning = Obj("EnemySpawning").AddComponent<EnemySpawning>();
        spawning.LevelBaseEnemies = Enumerable.Range(1, enemies.Length).Select(l =>
        {
            var root = Obj("Level" + l + "Spawns", spawning.gameObject, false);
            for (int k = 0; k < enemies[l - 1]; k++)
            {
                Obj("Spawn" + k, root, at: new Vector3(k % 2 == 0 ? -6 : 6, 0, 40 + 8 * k));
            }
            return root;
        }).ToArray();
        spawning.enemyPrefab = Enemy();

        var time = Obj("TimeManager").AddComponent<TimeManager>();
        time.timerText = Label("TimerText", time.gameObject);

        var player = Obj("Player");
        var input = player.AddComponent<PlayerInputController>();
        input.audiosource = player.AddComponent<AudioSource>();
        input.walkSound = Clip("Walk", 0.5f);
        input.smoothFollowCam = follow;
        input.Robots = Enumerable.Range(0, prices.Length).Select(i =>
        {
            var robot = Obj("Robot" + i, player, false, "Player");
            Sphere(robot, 1, false);
            robot.AddComponent<DamageManager>().HP = 500;
            robot.AddComponent<Animator>();
            robot.AddComponent<PlayerTriggers>();
            Obj("CameraFollowPoint", robot);
            Guns(robot, i);
            return robot;
        }).ToArray();
        input.playerPositions = Enumerable.Range(1, enemies.Length).Select(l => Obj("Start" + l, player, false).transform).ToArray();
        input.rocketFireButton = Obj("RocketButton", ui);
        input.playerHealthSlider = Obj("HealthBar", ui).AddComponent<Slider>();
        input.playerHealthSlider.maxValue = 500;
        input.playerHealthSlider.value = 500;
        input.minimap = Obj("MiniMap", ui).AddComponent<bl_MiniMap>();
    }

    // The enemy prefab, kept out of the scene.
    static GameObject Enemy()
    {
        var enemy = Obj("Enemy", tag: "Enemy");
        enemy.AddComponent<DamageManager>().HP = 100;
        enemy.AddComponent<PlayerDead>();
        enemy.AddComponent<Animator>();
        var ai = enemy.AddComponent<EnemyAi>();
        ai.agent = enemy.AddComponent<NavMeshAgent>();
        var detection = Obj("Detection", enemy);
        Sphere(detection, 25, true);
        detection.AddComponent<PlayerDestection>();
        var health = Obj("HealthBar", enemy);
        health.AddComponent<Slider>();
        health.AddComponent<EnemyHealth>();
        var gun = Gun(enemy, "Gun", "Untagged", 5, 1, "EnemyGun");
        gun.AutoFire = true;
        gun.TargetTag = new[] { "Player" };
        Engine.KeepOut(enemy);
        return enemy;
    }

    // A machine gun on every robot, and a rocket gun on all but robot 0.
    static WeaponLauncher[] Guns(GameObject robot, int index) => index == 0
        ? new[] { Gun(robot, "MachineGun", "MachineGun", 10, 0.1f, "Gun") }
        : new[] { Gun(robot, "MachineGun", "MachineGun", 10, 0.1f, "Gun"), Gun(robot, "RocketGun", "RocketGun", 50, 1, "Rocket") };

    static WeaponLauncher Gun(GameObject owner, string name, string tag, int damage, float rate, string sound)
    {
        var gun = Obj(name, owner, tag: tag);
        gun.AddComponent<AudioSource>();
        var launcher = gun.AddComponent<WeaponLauncher>();
        launcher.Damage = damage;
        launcher.FireRate = rate;
        launcher.Sound = Clip(sound, 0.1f);
        return launcher;
    }

    static GameObject Camera()
    {
        var cam = Obj("Main Camera", tag: "MainCamera");
        cam.AddComponent<Camera>();
        cam.AddComponent<AudioListener>();
        return cam;
    }

    static GameObject Screen(string name, GameObject parent)
    {
        var screen = Obj(name, parent);
        Anim(screen, name + "Anim");
        return screen;
    }

    static Animation Anim(GameObject go, string clip)
    {
        var anim = go.AddComponent<Animation>();
        anim.clip = new AnimationClip { name = clip, length = 0.5f };
        return anim;
    }

    static void Sphere(GameObject go, float radius, bool trigger)
    {
        var collider = trigger ? go.AddComponent<Collider>() : go.AddComponent<CharacterController>();
        collider.radius = radius;
        collider.isTrigger = trigger;
    }

    static AudioClip Clip(string name, float length) => new AudioClip { name = name, length = length };

    static Text Label(string name, GameObject parent, string text = "", bool active = true)
    {
        var label = Obj(name, parent, active).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged", Vector3 at = default)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent ? parent.transform : null);
        go.transform.localPosition = at;
        go.SetActive(active);
        return go;
    }
}
