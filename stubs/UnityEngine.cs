// Stand-in for the Unity engine: the members the scripts call and a player loop to run them.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute {}

public class Transform { public Vector3 position; }

public class GameObject {
    public bool activeSelf = true;
    public Transform transform = new();
    public void SetActive(bool value) { activeSelf = value; }
}

public class Component { public GameObject gameObject = new(); }

public class MonoBehaviour : Component { public void StartCoroutine(IEnumerator routine) { Engine.Step(routine); } }

public struct Vector3 {
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
        t = Math.Clamp(t, 0f, 1f);
        return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
    }
    public override string ToString() => $"({x}, {y}, {z})";
}

public enum KeyCode { Mouse0 }

public static class Input {
    public static Vector3 mousePosition;
    static float clickTime;
    public static bool GetKeyDown(KeyCode key) => key == KeyCode.Mouse0 && clickTime == Engine.time;
    // A left click, seen on the next frame alone.
    public static void Click(Vector3 at) { mousePosition = at; clickTime = Engine.time + Engine.dt; }
}

public class Camera : Component {
    public static Camera main;
    // 800 x 600 pixels centred on the camera, 100 to a unit.
    public Vector3 ScreenToWorldPoint(Vector3 p) {
        var c = gameObject.transform.position;
        return new Vector3(c.x + (p.x - 400) / 100, c.y + (p.y - 300) / 100, c.z + p.z);
    }
}

public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }

public class WaitForSeconds { public float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }

public class AudioClip {}

public class AudioSource : Component {
    public List<AudioClip> played = new();
    public void PlayOneShot(AudioClip clip) { played.Add(clip); }
}

// Unity's player loop: Start on opening a scene; each frame Update, due coroutines, a scene load.
public static class Engine {
    public const float dt = 1f / 64;
    public static float time;
    public static int scene, next = -1;
    public static Func<MonoBehaviour>[] scenes;
    static MonoBehaviour behaviour;
    static List<(float at, IEnumerator routine)> waiting = new();

    public static void Open(int i) {
        waiting.Clear();
        behaviour = scenes[scene = i]();
        Call("Start");
    }

    public static void Step(IEnumerator routine) {
        // Every yield must be a WaitForSeconds, or this cast throws; Unity also accepts null,
        // which resumes next frame, and other yield instructions.
        if (routine.MoveNext()) waiting.Add((time + ((WaitForSeconds)routine.Current).seconds, routine));
    }

    public static void Frame() {
        time += dt;
        Call("Update");
        var due = waiting.FindAll(w => time >= w.at);
        waiting.RemoveAll(due.Contains);
        due.ForEach(w => Step(w.routine));
        if (next >= 0) Open(next);
        next = -1;
    }

    public static void Until(Func<bool> done) { while (!done()) Frame(); }

    static void Call(string method) {
        // Only non-public Start and Update are found here, whereas Unity calls these methods
        // whether they are public or private.
        behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(behaviour, null);
    }
}
