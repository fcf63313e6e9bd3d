// Plays the engine's part: lays out each scene as its scene file would, starts on the splash, and turns
// typed lines into clicks, moves, shots and waiting.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Register has to run first: LoadScene only records the name, and its builder is looked up
    /// when the first frame switches scenes. End of input quits, which saves PlayerPrefs and then
    /// exits through the quitting handler.
    /// </summary>
    public static void Main()
    {
        Register();
        SceneManager.LoadScene("Splash");
        Application.quitting += () => System.Environment.Exit(0);
        string line;
        while ((line = System.Console.ReadLine()) != null) System.Console.WriteLine(Run(line));
        Application.Quit();
    }

    // Carries out one typed line, runs 0.1 s of frames and describes what is on screen.
    public static string Run(string line)
    {
        var words = line.Split(' ');
        // The second word names the target; a bare command other than wait gets null from
        // ElementAtOrDefault, which matches no named object, so it reports not on screen.
        var target = GameObject.Find(words.ElementAtOrDefault(1));
        // wait is tested before the target because its second word is a number, not a name; wait
        // 0.3 runs 15 frames here and 5 more below, 0.4 s in all.
        if (words[0] == "wait") Frames(float.Parse(words[1]));
        else if (target == null) return line + ": not on screen";
        else if (words[0] == "click" && target.GetComponent<Button>() is Button b)
        {
            // A locked button prints its own line and still falls through to the frames and the
            // description.
            if (b.interactable) b.onClick.Invoke();
            else System.Console.WriteLine(line + ": locked");
        }
        else if (words[0] == "move") target.transform.position = new Vector3(float.Parse(words[2]), float.Parse(words[3]), float.Parse(words[4]));
        else if (words[0] == "destroy") Object.Destroy(target);
        // Five 0.02 s frames follow every command, so a scene load, Start calls and trigger
        // contacts it caused have happened before the screen is described.
        Frames(0.1f);
        return SceneManager.GetActiveScene().name + ": " + Describe(SceneManager.GetActiveScene().GetRootGameObjects());
    }

    static void Frames(float seconds)
    {
        // Rounds to whole 0.02 s frames: 0.8 s gives 40 and 0 gives none; Frame scales each one by
        // Time.timeScale.
        for (int i = 0; i < System.Math.Round(seconds * 50); i++) Time.Frame(0.02f);
    }

    /// <summary>
    /// Keeps objects that are active themselves and have no disabled MeshRenderer, so a hidden
    /// object drops out with its whole subtree; an object with no renderer counts as shown.
    /// </summary>
    static string Describe(IEnumerable<GameObject> objects) => string.Join(" ", objects.Where(o => o.activeSelf && o.GetComponent<MeshRenderer>()?.enabled != false).Select(o =>
    {
        var p = o.transform.position;
        var children = Describe(Enumerable.Range(0, o.transform.childCount).Select(o.transform.GetChild).Select(t => t.gameObject));
        // Position appears only when it is not (0, 0, 0), and children go in brackets, as in
        // Goal[GoalTrigger(300, 1, 50)].
        return o.name + (p.Equals(default(Vector3)) ? "" : p) + (children == "" ? "" : $"[{children}]");
    }));

    /// <summary>
    /// Inactive objects stay out of Describe and GameObject.Find until the game activates them.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var o = new GameObject(name);
        o.transform.SetParent(parent?.transform);
        o.SetActive(active);
        return o;
    }

    static Button Press(string name, GameObject parent, UnityAction handler)
    {
        var b = Make(name, parent).AddComponent<Button>();
        b.onClick.AddListener(handler);
        return b;
    }

    /// <summary>
    /// The box is 1 unit on each side unless resized; only a trigger box sends OnTriggerEnter,
    /// while rays hit either kind.
    /// </summary>
    static Collider Box(GameObject o, Vector3 position, bool trigger = false)
    {
        o.transform.position = position;
        var c = o.AddComponent<Collider>();
        c.isTrigger = trigger;
        return c;
    }

    /// <summary>
    /// Each builder runs when its scene becomes active, after the previous scene's roots and
    /// coroutines are cleared, so every load starts from fresh objects.
    /// </summary>
    public static void Register()
    {
        SceneManager.scenes["Splash"] = () => Make("Splash").AddComponent<SplashScreen>();
        SceneManager.scenes["MainMenu"] = () =>
        {
            var canvas = Make("Canvas");
            canvas.AddComponent<AudioSource>();
            var menu = canvas.AddComponent<CanvasMenu>();
            menu.buttonSound = new AudioClip { name = "click" };
            menu.dailMainMenu = Make("Menu", canvas, false);
            Press("Play", menu.dailMainMenu, () => menu.BtnPlay(null));
            Press("Quit", menu.dailMainMenu, () => menu.BtnExit(null));
            Press("Rate", menu.dailMainMenu, menu.RateNow);
            Press("More", menu.dailMainMenu, menu.MoreGames);
            menu.dailExit = Make("ExitDialog", canvas, false);
            Press("Yes", menu.dailExit, menu.BtnExitYes);
            Press("No", menu.dailExit, menu.BtnExitNo);
            menu.dailLevelSelection = Make("LevelSelection", canvas, false);
            var selection = menu.dailLevelSelection.AddComponent<LevelSelection>();
            selection.dailLevelSelection = menu.dailLevelSelection;
            Press("Back", menu.dailLevelSelection, menu.BtnMainMenu);
            // Level1 to Level10; n is a fresh lambda parameter per button, so Level3's click
            // passes 3, and each button gets _lock and _tick children.
            selection.Levels = Enumerable.Range(1, 10).Select(n =>
            {
                var button = Press("Level" + n, menu.dailLevelSelection, () => selection.PressLevel(n));
                Make("_lock", button.gameObject);
                Make("_tick", button.gameObject);
                return button;
            }).ToArray();
        };
        SceneManager.scenes["Loading"] = () =>
        {
            var picker = Make("Canvas").AddComponent<PlayerSelection>();
            picker.dailPlayerSelection = Make("PlayerSelection", picker.gameObject);
            Press("Player1", picker.dailPlayerSelection, () => picker.PressPlayer(1));
            Press("Player2", picker.dailPlayerSelection, () => picker.PressPlayer(2));
            picker.loading = Make("LoadingPanel", picker.gameObject, false);
            picker.loading.AddComponent<Loading>().fillImag = Make("LoadingBar", picker.loading).AddComponent<Image>();
        };
        SceneManager.scenes["GamePlay"] = () =>
        {
            var ground = Make("Ground");
            ground.tag = "environment";
            // The ground spans x −500 to 1500, y −0.5 to 0.5 and z −100 to 100; boxes at y 1 start
            // exactly at its top, and Overlaps compares strictly, so they never touch it.
            Box(ground, new Vector3(500, 0, 0)).size = new Vector3(2000, 1, 200);
            var player = Make("Player");
            player.tag = "Player";
            Box(player, new Vector3(0, 1, 0));
            player.AddComponent<Weaponon>().gun = Make("Gun", player, false);
            var supply = Make("Supply");
            Box(supply, new Vector3(0, 50, 0));
            var drop = supply.AddComponent<Parachuite>();
            drop.diployementHight = 10;
            drop.anim = supply.AddComponent<Animation>();
            drop.parachuite = Make("Parachute", supply);
            var manager = Make("GameManager").AddComponent<GameManager>();
            manager.dailLevelComplete = Make("LevelCompletePanel", manager.gameObject, false);
            manager.dailGameOver = Make("GameOverPanel", manager.gameObject, false);
            var levels = Make("LevelManager").AddComponent<LevelManager>();
            // All ten levels start inactive; Level n gets Mission n−1 and goal and hazard triggers
            // at x 100n, z 50 and z −50, so Level3 has them at (300, 1, 50) and (300, 1, −50).
            levels.Levels = Enumerable.Range(1, 10).Select(n =>
            {
                var level = Make("Level" + n, levels.gameObject, false);
                var mission = level.AddComponent<MissionAI>();
                mission.mission = (Mission)(n - 1);
                mission.Player = player;
                if (n == 3) mission.nightMode = new Material { name = "Night" };
                var enemies = Make("Enemies", level);
                enemies.AddComponent<EnemyCheck>();
                Make("Enemy1", enemies);
                Make("Enemy2", enemies);
                var goal = Make("Goal", level);
                goal.AddComponent<Animator>();
                goal.AddComponent<MeshRenderer>();
                Box(Make("GoalTrigger", goal), new Vector3(100 * n, 1, 50), true).gameObject.AddComponent<LevelComplete>();
                Box(Make("Hazard", level), new Vector3(100 * n, 1, -50), true).gameObject.AddComponent<GameOver>();
                if (n == 1) level.AddComponent<PickPlayer>().Player = player;
                if (n == 2) level.AddComponent<PickPlayer1>().Player1 = player;
                return level;
            }).ToArray();
        };
    }
}
