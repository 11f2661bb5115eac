// The start: does the Unity host's part. It builds the Menu and Game scenes in code from the real
// scripts, with their inspector fields set, runs frames and plays them from typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    private static string scene;
    private static Animator cameraAnimator;

    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Register();
        SceneManager.LoadScene(Constants.MENU_SCENE);
        Engine.Frame();
        Console.WriteLine(Screen());
        string line;
        while (!Application.quitting && (line = Console.ReadLine()) != null && line != "quit")
        {
            Console.WriteLine(Command(line));
        }
    }

    public static void Register()
    {
        SceneManager.builders[Constants.MENU_SCENE] = BuildMenu;
        SceneManager.builders[Constants.GAME_SCENE] = BuildGame;
    }

    public static string Command(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1] : "";
        bool isNumber = float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float number);
        if (words[0] == "click")
        {
            Button button = Find<Button>(argument);
            if (button == null)
            {
                return "No active button named " + argument;
            }
            button.onClick.Invoke();
            Engine.Frame();
        }
        else if (words[0] == "wait" && isNumber)
        {
            Engine.Run(number);
        }
        else if (words[0] == "volume" && isNumber && Find<Slider>("Volume") is Slider volume)
        {
            volume.value = number;
        }
        else
        {
            return "Commands: click NAME, wait SECONDS, volume VALUE (in the game), quit";
        }
        return Screen();
    }

    public static string Screen()
    {
        List<GameObject> shown = Engine.objects.Where(o => o.activeInHierarchy).ToList();
        AudioSource music = AudioManager.Instance.GetComponent<AudioSource>();
        return string.Join("\n",
            "Scene: " + scene,
            "Texts: " + string.Join(" | ", shown.Select(o => o.GetComponent<TextMeshProUGUI>()).Where(t => t != null)
                .Select(t => t.text + (t.color.ToString() == null ? "" : " (" + t.color + ")"))),
            "Buttons: " + string.Join(", ", shown.Where(o => o.GetComponent<Button>() != null).Select(o => o.name)),
            "Sliders: " + string.Join(", ", shown.Select(o => o.GetComponent<Slider>()).Where(s => s != null)
                .Select(s => s.gameObject.name + " " + s.value.ToString("0.00", CultureInfo.InvariantCulture))),
            "Camera: " + (cameraAnimator?.state ?? "none"),
            "Music: " + (music.isPlaying ? music.clip.name + " at " + music.volume.ToString("0.00", CultureInfo.InvariantCulture) : "none"));
    }

    private static T Find<T>(string name) => Engine.objects.Where(o => o.name == name && o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

    private static void BuildMenu()
    {
        scene = Constants.MENU_SCENE;
        cameraAnimator = null;
        Audio(new[] { Constants.MENU_SOUND }, new Music[0], null).sounds[0].loop = true;
        MenuManager menu = Make("MenuManager").AddComponent<MenuManager>();
        Button("Play", menu.LoadGame);
        Button("Quit", menu.QuitGame);
    }

    private static void BuildGame()
    {
        scene = Constants.GAME_SCENE;
        Slider volume = Make("Volume").AddComponent<Slider>();
        string[] sounds = { Constants.KICK_SOUND, Constants.POST_SOUND, Constants.BOO_SOUND, Constants.CRICKET_SOUND, Constants.FART_SOUND, Constants.CLAP_SOUND, Constants.SAD_SOUND, Constants.HAPPY_SOUND };
        Music[] musics = new[] { Constants.LIGHT_SOUND, Constants.BUILD_SOUND, Constants.DROP_SOUND }
            .SelectMany(prefix => Enumerable.Range(1, Constants.TOTAL_BEATS).Select(beat => new Music { name = prefix + beat, clip = Clip(prefix + beat), loop = true, volume = 0.8f }))
            .ToArray();
        volume.onValueChanged.AddListener(Audio(sounds, musics, volume).ChangeVolume);

        cameraAnimator = Make("Camera").AddComponent<Animator>();
        cameraAnimator.Play(Constants.EMPTY_ANIM);
        TextMeshProUGUI shots = Text("Shots", "", null), views = Text("Views", "", null), help = Text("Help", "Set Direction", null, false);
        Button go1 = Button("Go1", null, null, false), go2 = Button("Go2", null, null, false), go3 = Button("Go3", null, null, false);
        GameObject direction = Make("Direction", null, false), height = Make("Height", null, false), power = Make("Power", null, false);
        Add<Slider>(direction, "minValue", -0.5f, "maxValue", 0.5f);
        Add<DirectionBar>(direction, "button", go1, "increament", 1f, "heightSlider", height, "helpText", help, "goButton2", go2.gameObject);
        Add<Slider>(height, "minValue", 0f, "maxValue", 0.5f);
        Add<HeightBar>(height, "button", go2, "increament", 0.5f, "powerSlider", power, "helpText", help, "goButton3", go3.gameObject);
        Add<Slider>(power, "minValue", 10f, "maxValue", 30f);
        Add<PowerBar>(power, "button", go3, "increament", 20f, "helpText", help);
        GameObject ready = Button("Ready", null).gameObject;
        Add<ReadyButton>(ready, "directionSlider", direction, "goButton1", go1.gameObject, "helpText", help.gameObject);

        GameObject comments = Make("Comments", null, false);
        for (int i = 0; i < 3; i++)
        {
            Text("Comment" + i, "", comments.transform);
        }
        Add<Comments>(comments, "commentsPool", new[] { "What a strike!", "Right off the woodwork", "Do it again", "Unreal" }, "namesPool", new[] { "Sam", "Alex", "Kim" });
        GameManager game = Add<GameManager>(Make("GameManager"), "camAnim", cameraAnimator, "readyButton", ready, "scoreText", views, "commentPanel", comments, "livesText", shots);
        Set(game, "gameOverPanel", Panel("Game Over", game), "gameWonPanel", Panel("Game Won", game));

        GameObject ball = Make("Ball");
        ball.tag = Constants.BALL_TAG;
        ball.transform.position = new Vector3(0, 0.11f, 0);
        ball.AddComponent<Rigidbody>();
        Add<SphereCollider>(ball, "radius", 0.11f);
        ball.AddComponent<Ball>();
        GameObject character = Make("Character");
        character.transform.position = new Vector3(0, 0, -3);
        character.AddComponent<Animator>();
        character.AddComponent<Character>();
        Box("Left Post", new Vector3(-3.66f, 1.22f, 11), new Vector3(0.12f, 2.44f, 0.12f)).AddComponent<Post>();
        Box("Right Post", new Vector3(3.66f, 1.22f, 11), new Vector3(0.12f, 2.44f, 0.12f)).AddComponent<Post>();
        Box("Crossbar", new Vector3(0, 2.44f, 11), new Vector3(7.44f, 0.12f, 0.12f)).AddComponent<Crossbar>();
    }

    private static AudioManager Audio(string[] sounds, Music[] musics, Slider volumeSlider)
    {
        Make("DataManager").AddComponent<DataManager>();
        GameObject audio = Make("AudioManager");
        audio.AddComponent<AudioSource>();
        return Add<AudioManager>(audio, "sounds", sounds.Select(name => new Sound { name = name, clip = Clip(name) }).ToArray(), "musics", musics, "volumeSlider", volumeSlider);
    }

    private static GameObject Panel(string name, GameManager game)
    {
        GameObject panel = Make(name, null, false);
        Text(name + " Text", name, panel.transform);
        Button("Replay", game.ReplayGame, panel.transform);
        Button("Menu", game.LoadMenu, panel.transform);
        return panel;
    }

    private static GameObject Box(string name, Vector3 position, Vector3 size)
    {
        GameObject box = Make(name);
        box.transform.position = position;
        Add<BoxCollider>(box, "size", size);
        return box;
    }

    private static AudioClip Clip(string name) => new AudioClip { name = name };

    private static TextMeshProUGUI Text(string name, string text, Transform parent, bool active = true) => Add<TextMeshProUGUI>(Make(name, parent, active), "text", text);

    private static Button Button(string name, Action click, Transform parent = null, bool active = true)
    {
        Button button = Make(name, parent, active).AddComponent<Button>();
        if (click != null)
        {
            button.onClick.AddListener(click);
        }
        return button;
    }

    private static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        if (parent != null)
        {
            gameObject.transform.parent = parent;
        }
        gameObject.SetActive(active);
        return gameObject;
    }

    private static T Add<T>(GameObject gameObject, params object[] fields) where T : Component, new() => Set(gameObject.AddComponent<T>(), fields);

    /// <summary>
    /// Sets fields by name, private ones of base classes too, as Unity's loader fills inspector fields.
    /// </summary>
    private static T Set<T>(T target, params object[] fields)
    {
        for (int i = 0; i < fields.Length; i += 2)
        {
            FieldInfo field = null;
            for (Type type = target.GetType(); field == null; type = type.BaseType)
            {
                field = type.GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            field.SetValue(target, fields[i + 1]);
        }
        return target;
    }
}
