// Stand-in for the Unity engine, which does not run here: only the members the game and the example
// call. Time.Frame runs one frame. No rendering, sound, animation or physics beyond boxes and rays.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class Object
{
    public string name;

    /// <summary>
    /// Unlike Unity, which destroys at the end of the frame and also accepts components, this
    /// removes the object at once and throws on anything but a GameObject.
    /// </summary>
    public static void Destroy(Object obj)
    {
        var go = (GameObject)obj;
        go.SetActive(false);
        go.transform.SetParent(null);
        SceneManager.roots.Remove(go);
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public readonly Transform transform;
    internal readonly List<Component> components = new();
    public bool activeSelf { get; private set; } = true;
    public bool activeInHierarchy => activeSelf && (transform.parent?.gameObject.activeInHierarchy ?? true);

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        SceneManager.roots.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this, name = name };
        components.Add(c);
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public void SetActive(bool value) => activeSelf = value;
    public static GameObject Find(string name) => All().FirstOrDefault(g => g.name == name && g.activeInHierarchy);

    internal static IEnumerable<GameObject> All() => SceneManager.roots.ToList().SelectMany(g => g.transform.Tree());
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();

    public T GetComponentInParent<T>()
    {
        for (var t = transform; t != null; t = t.parent)
            if (t.GetComponent<T>() is T c) return c;
        return default;
    }
}

public class Transform : Component
{
    public Vector3 position;
    readonly List<Transform> children = new();
    public Transform parent { get; private set; }
    public int childCount => children.Count;
    public Transform GetChild(int index) => children[index];
    /// <summary>
    /// Matches direct children by exact name only; Unity's Transform.Find also follows
    /// slash-separated paths.
    /// </summary>
    public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);

    public void SetParent(Transform p)
    {
        parent?.children.Remove(this);
        SceneManager.roots.Remove(gameObject);
        parent = p;
        if (p == null) SceneManager.roots.Add(gameObject); else p.children.Add(this);
    }

    internal IEnumerable<GameObject> Tree() => new[] { gameObject }.Concat(children.ToList().SelectMany(c => c.Tree()));
}

public class Behaviour : Component
{
    public bool enabled { get; set; } = true;
}

public sealed class Coroutine
{
    internal MonoBehaviour owner;
    internal IEnumerator routine;
    internal float wakeAt;
}

public class MonoBehaviour : Behaviour
{
    internal bool awoken, started;

    public static void print(object message) => Console.WriteLine(message);

    public Coroutine StartCoroutine(IEnumerator routine)
    {
        var c = new Coroutine { owner = this, routine = routine };
        Time.routines.Add(c);
        Time.Step(c);
        return c;
    }

    public void Invoke(string methodName, float time)
    {
        StartCoroutine(Later());
        IEnumerator Later()
        {
            yield return new WaitForSeconds(time);
            Send(methodName);
        }
    }

    internal void Send(string message, params object[] args) =>
        GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
}

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;
    public static Vector3 down => new(0, -1, 0);
    public float this[int i] => i == 0 ? x : i == 1 ? y : z;
    /// <summary>
    /// Prints plain floats, as (300, 1, 50); Unity's Vector3.ToString uses fixed decimals.
    /// </summary>
    public override string ToString() => $"({x}, {y}, {z})";
}

public struct Ray(Vector3 origin, Vector3 direction)
{
    public Vector3 origin = origin, direction = direction;
}

public struct RaycastHit
{
    public Collider collider;
}

/// <summary>
/// Unity's Collider is abstract; here any Collider is an axis-aligned box of the given size centred
/// on its position, ignoring rotation and scale.
/// </summary>
public class Collider : Component
{
    public bool isTrigger;
    public Vector3 size = new(1, 1, 1);
    internal float Min(int i) => transform.position[i] - size[i] / 2;
    internal float Max(int i) => transform.position[i] + size[i] / 2;
    internal bool Overlaps(Collider o) => Enumerable.Range(0, 3).All(i => Min(i) < o.Max(i) && o.Min(i) < Max(i));

    // How far along the ray it enters the box: 0 from inside, infinity on a miss.
    internal float Entry(Ray r)
    {
        float near = 0, far = float.PositiveInfinity;
        for (int i = 0; i < 3; i++)
        {
            float a = (Min(i) - r.origin[i]) / r.direction[i], b = (Max(i) - r.origin[i]) / r.direction[i];
            near = Math.Max(near, Math.Min(a, b));
            far = Math.Min(far, Math.Max(a, b));
        }
        return near <= far ? near : float.PositiveInfinity;
    }
}

public static class Physics
{
    public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
    {
        hitInfo = new RaycastHit();
        hitInfo.collider = Colliders().Select(c => (c, d: c.Entry(ray))).Where(h => h.d > 0 && h.d <= maxDistance).OrderBy(h => h.d).FirstOrDefault().c;
        return hitInfo.collider != null;
    }

    internal static List<Collider> Colliders() => GameObject.All().Select(g => g.GetComponent<Collider>()).Where(c => c != null && c.gameObject.activeInHierarchy).ToList();
}

public class Animator : Behaviour { }

public class MeshRenderer : Behaviour { }

public class Animation : Behaviour
{
    /// <summary>
    /// Only prints and always returns true; Unity returns false when no clip of that name exists.
    /// </summary>
    public bool Play(string animation)
    {
        Console.WriteLine($"{name} plays animation {animation}");
        return true;
    }
}

public class AudioSource : Behaviour
{
    public void PlayOneShot(AudioClip clip) => Console.WriteLine($"{name} plays sound {clip?.name}");
}

public class AudioClip : Object { }
public class Material : Object { }

public static class RenderSettings
{
    public static Material skybox;
}

public class HeaderAttribute(string header) : Attribute
{
    public readonly string header = header;
}

public class WaitForSeconds(float seconds)
{
    internal readonly float seconds = seconds;
}

public class AsyncOperation
{
    internal string scene;
    public float progress { get; internal set; }
    public bool allowSceneActivation { get; set; } = true;
}

public static class Time
{
    public static float timeScale = 1;
    public static float time { get; private set; }
    public static float deltaTime { get; private set; }
    internal static List<Coroutine> routines = new();
    internal static HashSet<(Collider, Collider)> touching = new();

    // The stand-in's player loop: runs one frame of the given length in seconds.
    public static void Frame(float seconds)
    {
        SceneManager.Switch();
        deltaTime = seconds * timeScale;
        time += deltaTime;
        var all = GameObject.All().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        // Awake waits for the next Frame and only reaches objects active in the hierarchy; Unity
        // calls it as soon as an active object gets the component or is activated.
        foreach (var b in all.Where(b => !b.awoken))
        {
            b.awoken = true;
            b.Send("Awake");
        }
        foreach (var b in all.Where(b => !b.started && b.enabled))
        {
            b.started = true;
            b.Send("Start");
        }
        foreach (var b in all.Where(b => b.enabled)) b.Send("Update");
        // In Unity, coroutines yielding null keep running at timeScale 0; here no coroutine steps
        // until the scale is raised again.
        if (timeScale > 0)
            foreach (var c in routines.ToList().Where(c => c.owner.gameObject.activeInHierarchy && c.wakeAt <= time)) Step(c);
        var colliders = Physics.Colliders();
        // Trigger pairs need no Rigidbody, unlike Unity; each pair is listed in both orders, so
        // both objects get OnTriggerEnter.
        var now = colliders.SelectMany(a => colliders.Where(b => a != b && (a.isTrigger || b.isTrigger) && a.Overlaps(b)).Select(b => (a, b))).ToHashSet();
        foreach (var (a, b) in now.Except(touching))
            foreach (var m in a.gameObject.components.OfType<MonoBehaviour>()) m.Send("OnTriggerEnter", b);
        touching = now;
    }

    internal static void Step(Coroutine c)
    {
        if (c.routine.Current is IEnumerator inner && inner.MoveNext()) return;
        if (!c.routine.MoveNext()) routines.Remove(c);
        else if (c.routine.Current is WaitForSeconds w) c.wakeAt = time + w.seconds;
    }
}

public static class Application
{
    public static event Action quitting;

    public static void Quit()
    {
        PlayerPrefs.Save();
        quitting?.Invoke();
    }
}

public static class Debug
{
    public static bool isDebugBuild { get; set; }
}

public static class PlayerPrefs
{
    const string file = "PlayerPrefs.txt";
    static Dictionary<string, int> values;

    static Dictionary<string, int> Values => values ??= File.Exists(file)
        ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
        : new Dictionary<string, int>();

    public static int GetInt(string key) => Values.TryGetValue(key, out var v) ? v : 0;
    public static void SetInt(string key, int value) => Values[key] = value;
    public static void DeleteAll() => Values.Clear();
    public static void Save() => File.WriteAllLines(file, Values.Select(p => $"{p.Key}={p.Value}"));
}
