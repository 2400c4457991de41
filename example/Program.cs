// Does Unity's part: builds both scenes and runs the clock (see README).
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the objects each scene builder creates, so Main and the tests can reach them; opening a
/// scene again replaces them with new ones.
/// </summary>
public static class Program {
    public static MenuController Menu;
    public static GameController Game;
    public static GameObject Panel, Capture;
    public static Text[] Texts;
    public static Text LoadText;
    public static AudioClip CamSnap;
    public static AudioSource OneShotAudioSource;

    // Sets a private [SerializeField] field, as Unity's scene loader does.
    static void Set(object behaviour, string field, object value) {
        behaviour.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(behaviour, value);
    }

    static MonoBehaviour Scene0() {
        Menu = new MenuController();
        Set(Menu, "Panel", Panel = new GameObject());
        Texts = new Text[4];
        // The menu's fields are named Text1 to Text4, so Texts[0] is Text1 and Texts[3] is Text4.
        for (int i = 0; i < 4; i++) Set(Menu, "Text" + (i + 1), Texts[i] = new Text());
        return Menu;
    }

    static MonoBehaviour Scene1() {
        Camera.main = new Camera();
        // With the camera at (0, 1, -10), a click at the screen centre (400, 300) maps to world x
        // 0, y 1, and a click at (650, 120) maps to x 2.5, y -0.8.
        Camera.main.gameObject.transform.position = new Vector3(0, 1, -10);
        Game = new GameController { appKey = "example-app-key", crushDelay = 10, appodealDelay = 4 };
        Set(Game, "Capture", Capture = new GameObject());
        Set(Game, "LoadText", LoadText = new Text());
        Set(Game, "CamSnap", CamSnap = new AudioClip());
        Set(Game, "OneShotAudioSource", OneShotAudioSource = new AudioSource());
        return Game;
    }

    public static void Open() {
        // Engine.Open needs this table: it calls the builder for the index and then the
        // behaviour's Start.
        Engine.scenes = new Func<MonoBehaviour>[] { Scene0, Scene1 };
        Engine.Open(0);
    }

    // Presses Play as the button would; runs until scene 1 is open.
    public static void Play() {
        Open();
        Menu.OnClick();
        Engine.Until(() => Engine.scene == 1);
    }

    public static void Main(string[] args) {
        Play();
        foreach (var arg in args) {
            float next = Engine.time + 1;
            // Each argument is "x,y" in screen pixels. Text that is not a number makes float.Parse
            // throw, and fewer than two values fails on xy[1].
            var xy = Array.ConvertAll(arg.Split(','), float.Parse);
            Input.Click(new Vector3(xy[0], xy[1], 0));
            // The click is seen on the next frame. Waiting one second of engine time lets the game
            // react before the marker is printed.
            Engine.Until(() => Engine.time >= next);
            Console.WriteLine("Capture marker at " + Capture.transform.position);
        }
        Engine.Until(() => Engine.scene == 0);
        Console.WriteLine("Back at scene 0 at " + Engine.time + " s");
    }
}
