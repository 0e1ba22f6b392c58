// A plain stand-in for the Unity engine, not Unity itself: the members that src/ calls, and the
// frame loop (Engine) that Unity runs over the running scene.
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute { }

public struct Vector2(float x, float y)
{
    public float x = x, y = y;
    public static Vector2 zero => new();
    public Vector2 normalized => x == 0 && y == 0 ? zero : this * (1 / MathF.Sqrt(x * x + y * y));
    public static Vector2 operator *(Vector2 v, float d) => new(v.x * d, v.y * d);
}

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;
    public static Vector3 zero => new();
}

public struct Rect { public float x, y, width, height; }

public static class Screen { public static int width, height; }
public static class Time { public static float deltaTime; }
public static class Mathf { public static int FloorToInt(float f) => (int)MathF.Floor(f); }
public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class Input
{
    // The axes that the host sets up, as the Input Manager does, each held at its value.
    public static readonly Dictionary<string, float> axes = new();
    public static float GetAxisRaw(string axisName) =>
        axes.TryGetValue(axisName, out float value) ? value : throw new ArgumentException($"Input axis {axisName} is not set up");
}

public class GameObject
{
    // The running scene's objects, in the order they were made.
    public static readonly List<GameObject> all = new();
    internal readonly List<Component> components = new();
    public string name, tag;
    public bool activeSelf = true;
    public Transform transform { get; }

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        all.Add(this);
    }

    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        // Unity calls a new script's Awake here; this stub calls nothing, and Start waits for
        // StartScripts.
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public bool CompareTag(string tag) => gameObject.tag == tag;
}

public class Transform : Component { public Vector3 position; }
public class Camera : Component { public Rect rect; }
public class Rigidbody2D : Component { public Vector2 velocity; public float angularVelocity; }
public class Collider2D : Component { }
public class BoxCollider2D : Collider2D { public Vector2 size; }
public class CircleCollider2D : Collider2D { }

public class MonoBehaviour : Component
{
    internal bool started;

    // Unity calls a script's messages by name, private ones included.
    internal void Call(string message, params object[] args) =>
        GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
}

public static class Engine
{
    static readonly HashSet<(BoxCollider2D, Collider2D)> inside = new();

    static List<T> Active<T>() => GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToList();

    public static void StartScripts()
    {
        foreach (var script in Active<MonoBehaviour>().Where(s => !s.started))
        {
            script.started = true;
            script.Call("Start");
        }
    }

    public static void Frame(float deltaTime)
    {
        StartScripts();
        Time.deltaTime = deltaTime;
        Active<MonoBehaviour>().ForEach(s => s.Call("Update"));
        // Unity runs FixedUpdate on its own fixed step, before Update; here it runs once a frame,
        // after every Update, with Time.deltaTime set to the frame's step.
        Active<MonoBehaviour>().ForEach(s => s.Call("FixedUpdate"));
        foreach (var body in Active<Rigidbody2D>())
        {
            Vector3 p = body.transform.position;
            body.transform.position = new Vector3(p.x + body.velocity.x * deltaTime, p.y + body.velocity.y * deltaTime, p.z);
        }
        // A box triggers once as a collider's object comes inside it, not while it stays.
        foreach (var box in Active<BoxCollider2D>())
            foreach (var other in Active<Collider2D>().Where(c => c.gameObject != box.gameObject))
            {
                Vector3 b = box.transform.position, o = other.transform.position;
                // Only the other object's position is tested, not its collider's size. Any box
                // fires, with no trigger flag or rigidbody needed, unlike Unity.
                if (Math.Abs(o.x - b.x) > box.size.x / 2 || Math.Abs(o.y - b.y) > box.size.y / 2) inside.Remove((box, other));
                else if (inside.Add((box, other))) box.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(s => s.Call("OnTriggerEnter2D", other));
            }
    }
}
