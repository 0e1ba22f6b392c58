// Stands in for Unity's player: builds the two scenes in code, wires their fields as a scene file
// would, and runs frames on the commands of README.md, typed one a line.
using System.Globalization;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Reads commands from the console until input ends, printing a scene line for each one. Start
// sizes the screen, registers both scene builders and loads MainMenu. Run then applies each
// command to engine state held in statics (GameObject.all, SceneManager and Input.axes). A click
// that loads a scene rebuilds GameObject.all, so the next command sees only the new scene.
Console.WriteLine(Example.Start(args));
for (string line; (line = Console.ReadLine()) != null;)
    Console.WriteLine(Example.Run(line));

public static class Example
{
    public static string Start(string[] args)
    {
        // Invariant culture makes float.Parse read "-8.6" and the F2/F3 formats write a dot on any
        // machine, as the expected lines assume.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // The sizes come from the arguments only when at least two are given: "1024 768" gives
        // 1024 x 768, while a lone "1024" falls back to 1920 x 1080.
        Screen.width = args.Length > 1 ? int.Parse(args[0]) : 1920;
        Screen.height = args.Length > 1 ? int.Parse(args[1]) : 1080;
        // The Input Manager's axes, at rest.
        foreach (string axis in new[] { "Horizontal", "Vertical", "HorizontalP2", "VerticalP2" })
            Input.axes[axis] = 0;
        SceneManager.scenes["MainMenu"] = BuildMainMenu;
        SceneManager.scenes["GamePlay"] = BuildGamePlay;
        SceneManager.LoadScene("MainMenu");
        // An empty command matches no case, so this only starts MainMenu's scripts and returns its
        // first line.
        return Run("");
    }

    // Carries out one command, lets a newly loaded scene's scripts start and shows the scene.
    public static string Run(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // The object is found before the command runs, and only among active objects, so hidden
        // end screens can't be clicked or moved until shown.
        GameObject named = GameObject.all.FirstOrDefault(o => o.activeSelf && o.name == words.ElementAtOrDefault(1));
        switch (words.FirstOrDefault())
        {
            case "click":
                if (named?.GetComponent<Button>() is { } button) button.onClick.Invoke();
                else Console.WriteLine($"no button {words[1]}");
                break;
            case "wait":
                // Runs whole 0.02 s frames, rounded: "wait 0.1" runs 5 frames and "wait 60" runs
                // 3000.
                for (int i = (int)Math.Round(float.Parse(words[1]) / 0.02f); i > 0; i--) Engine.Frame(0.02f);
                break;
            case "axis":
                Input.axes[words[1]] = float.Parse(words[2]);
                break;
            case "move":
                // Does nothing when no active object has that name; only the position changes, not
                // a body's velocity.
                named?.transform.position = new Vector3(float.Parse(words[2]), float.Parse(words[3]), 0);
                break;
        }
        // Starts the scripts of a scene this command loaded, so their Start runs before the scene
        // is shown rather than on the next frame.
        Engine.StartScripts();
        // Prints the scene name, then each active object's text in creation order, so the order in
        // which the builders add objects is the order shown.
        return string.Join(" | ", GameObject.all.Where(o => o.activeSelf).Select(Show).Where(s => s != null).Prepend(SceneManager.sceneName));
    }

    static string Show(GameObject o)
    {
        Vector3 p = o.transform.position;
        // The checks run in this order, so text wins over a button. A position is shown to two
        // places, a camera rect to three with no name, a button as "[name]"; anything else gives
        // null and is left out.
        return o.GetComponent<TextMeshProUGUI>() is { } text ? $"{o.name} {text.text}"
            : o.GetComponent<Rigidbody2D>() != null ? $"{o.name} ({p.x:F2}, {p.y:F2})"
            : o.GetComponent<Camera>()?.rect is { } r ? $"{r.x:F3} {r.y:F3} {r.width:F3} {r.height:F3}"
            : o.GetComponent<Button>() != null ? $"[{o.name}]" : null;
    }

    static T Add<T>(string name, float x = 0) where T : Component, new()
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, 0, 0);
        return o.AddComponent<T>();
    }

    // Sets a field as the scene file would, a [SerializeField] private one included.
    static void Wire(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);

    static void BuildMainMenu()
    {
        Add<Camera>("Main Camera").gameObject.AddComponent<CameraController>();
        Wire(Add<MainMenuManager>("MainMenuManager"), "playButton", Add<Button>("PlayButton"));
    }

    static void BuildGamePlay()
    {
        Add<Camera>("Main Camera").gameObject.AddComponent<CameraController>();
        var manager = Add<GamePlayManager>("GamePlayManager");
        manager.scoreRedTeamText = Add<TextMeshProUGUI>("ScoreRed");
        manager.scoreBlueTeamText = Add<TextMeshProUGUI>("ScoreBlue");
        manager.timerText = Add<TextMeshProUGUI>("Timer");
        // The ball starts at x 0, PlayerBlue at 3 and PlayerRed at -3; all three get circle
        // colliders, so the goal boxes can detect them.
        Rigidbody2D ball = Add<Rigidbody2D>("Ball"), playerBlue = Add<Rigidbody2D>("PlayerBlue", 3), playerRed = Add<Rigidbody2D>("PlayerRed", -3);
        ball.gameObject.tag = "Ball";
        manager.ball = ball.gameObject.AddComponent<CircleCollider2D>();
        playerBlue.gameObject.AddComponent<CircleCollider2D>();
        playerRed.gameObject.AddComponent<CircleCollider2D>();
        Wire(manager, "playerBlue", playerBlue.gameObject);
        Wire(manager, "playerRed", playerRed.gameObject);
        var players = Add<PlayerController>("Players");
        players.rb1 = playerBlue;
        players.rb2 = playerRed;
        // A 1 x 3 box centred at x -8.5 spans x -9 to -8 and y -1.5 to 1.5, so a ball moved to
        // (-8.6, 0) is inside it.
        manager.goalLineRed = AddGoalLine("GoalLineRed", -8.5f, "Red", manager);
        manager.goalLineBlue = AddGoalLine("GoalLineBlue", 8.5f, "Blue", manager);
        AddEndScreen(manager, "BlueWin", "blueWinUI", "homeButtonBlue");
        AddEndScreen(manager, "RedWin", "redWinUI", "homeButtonRed");
        AddEndScreen(manager, "Tie", "tieUI", "homeButtonTie");
    }

    static BoxCollider2D AddGoalLine(string name, float x, string team, GamePlayManager manager)
    {
        var goalLine = Add<GoalLine>(name, x);
        goalLine.team = team;
        goalLine.gamePlayManager = manager;
        var box = goalLine.gameObject.AddComponent<BoxCollider2D>();
        box.size = new Vector2(1, 3);
        return box;
    }

    static void AddEndScreen(GamePlayManager manager, string name, string screenField, string buttonField)
    {
        // One object serves as both the end screen and its home button; it starts inactive, so it
        // is neither shown nor clickable until set active.
        var button = Add<Button>(name);
        button.gameObject.SetActive(false);
        Wire(manager, screenField, button.gameObject);
        Wire(manager, buttonField, button);
    }
}
