// Stand-in for the Unity engine: the members that src/ calls, in plain code, and Engine. Not the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine;

public class SerializeField : Attribute { }

public class RequireComponent : Attribute
{
    internal Type type;

    public RequireComponent(Type type) => this.type = type;
}

public class Object
{
    public string name;
    internal bool destroyed;
    internal static List<GameObject> pending = new();

    public static implicit operator bool(Object o) => o is not null && !o.destroyed;

    public static void Destroy(GameObject o) => pending.Add(o);

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copies = new List<Component>();
        GameObject copy = Copy(original, null, copies);
        Quaternion turn = rotation * Quaternion.Inverse(original.transform.rotation);
        foreach (Transform t in copies.OfType<Transform>())
        {
            t.position = position + turn * (t.position - original.transform.position);
            t.rotation = turn * t.rotation;
        }
        copies.ForEach(c => c.Wake());
        return copy;
    }

    static GameObject Copy(GameObject original, Transform parent, List<Component> copies)
    {
        var copy = new GameObject(original.name) { tag = original.tag };
        copy.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
        copy.components.ForEach(c => (c.gameObject, c.started) = (copy, false));
        copies.AddRange(copy.components);
        copy.transform = (Transform)copy.components[0];
        copy.transform.children = new();
        copy.transform.SetParent(parent);
        foreach (Transform child in original.transform.children)
            Copy(child.gameObject, copy.transform, copies);
        return copy;
    }
}

public class GameObject : Object
{
    internal static List<GameObject> scene = new();
    internal List<Component> components = new();
    public string tag = "Untagged";
    public Transform transform;

    public GameObject(string name = "GameObject")
    {
        this.name = name;
        components.Add(transform = new Transform { gameObject = this });
        scene.Add(this);
    }

    /// <summary>
    /// Results come in creation order here, and a tag that no object has gives an empty array.
    /// Unity throws for a tag that is not defined in its tag list.
    /// </summary>
    public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(g => g.tag == tag).ToArray();

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    Component AddComponent(Type type)
    {
        foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            if (!components.Any(r.type.IsInstanceOfType))
                AddComponent(r.type);
        var c = (Component)Activator.CreateInstance(type);
        c.gameObject = this;
        components.Add(c);
        c.Wake();
        return c;
    }

    /// <summary>
    /// A message that no component has a method for is silently skipped here, whereas Unity's
    /// SendMessage logs an error in that case by default.
    /// </summary>
    public void SendMessage(string methodName, object value)
    {
        components.ToList().ForEach(c => c.Send(methodName, value));
    }

    internal void Remove()
    {
        destroyed = true;
        scene.Remove(this);
        components.ForEach(c => c.destroyed = true);
        transform.children.ForEach(child => child.gameObject.Remove());
    }
}

public class Component : Object
{
    public GameObject gameObject;
    internal bool started;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    public bool CompareTag(string tag) => gameObject.tag == tag;

    // Messages are private methods found by name, as the engine finds them.
    internal void Send(string message, params object[] args) =>
        GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);

    internal void Wake()
    {
        Send("Awake");
        Send("OnEnable");
    }
}

public class MonoBehaviour : Component { }

public class Transform : Component
{
    Transform parent;
    internal List<Transform> children = new();
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;
    public Vector3 forward => rotation * new Vector3(0, 0, 1);
    public int childCount => children.Count;

    public Transform GetChild(int index) => children[index];

    public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);

    public void SetParent(Transform newParent)
    {
        parent?.children.Remove(this);
        parent = newParent;
        parent?.children.Add(this);
    }
}

public class Rigidbody : Component
{
    public Vector3 velocity, angularVelocity;
    /// <summary>
    /// Velocities are only stored here and nothing moves the body, unlike Unity's physics.
    /// </summary>
    public bool isKinematic;
}

public class Collider : Component { }

public class Collision { public Vector3 impulse; }

public class Camera : Component { }

public class Light : Component { }

public class AudioClip : Object { }

public class AudioSource : Component
{
    public AudioClip clip;
    public bool isPlaying { get; private set; }

    /// <summary>
    /// Play only sets a flag, which stays true. Unity plays the clip and clears isPlaying when it
    /// ends.
    /// </summary>
    public void Play() => isPlaying = true;
}

public class Material : Object
{
    Dictionary<string, Vector3> values = new();

    public void SetVector(string name, Vector3 value) => values[name] = value;

    public Vector3 GetVector(string name) => values.GetValueOrDefault(name);
}

public class Texture2D : Object { }

public class ScriptableObject : Object { }

public static class Time
{
    public static float time { get; internal set; }
    public static float deltaTime { get; internal set; }
    /// <summary>
    /// Fixed at 0.02 and read-only here, whereas in Unity it can be set.
    /// </summary>
    public static float fixedDeltaTime => 0.02f;
}

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class Random
{
    static System.Random random = new();

    public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
}

/// <summary>Not the engine's API: runs a frame, or clears the scene.</summary>
public static class Engine
{
    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        // Only Start and Update are sent here, whereas Unity also sends FixedUpdate and
        // LateUpdate.
        var live = GameObject.scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
        foreach (MonoBehaviour b in live.Where(b => !b.started))
        {
            b.started = true;
            b.Send("Start");
        }
        foreach (MonoBehaviour b in live)
            b.Send("Update");
        Object.pending.ForEach(g => g.Remove());
        Object.pending.Clear();
    }

    public static void Reset()
    {
        GameObject.scene.Clear();
        Time.time = 0;
        InputSystem.InputAction.all.Clear();
    }
}

public struct Vector2
{
    public float x, y;
    public static Vector2 zero => default;

    public Vector2(float x, float y) => (this.x, this.y) = (x, y);

    public override string ToString() => $"({x}, {y})";
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }

    internal N.Vector3 n => new(x, y, z);
    public float magnitude => n.Length();
    public Vector3 normalized => new(N.Vector3.Normalize(n));

    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.n + b.n);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.n - b.n);
    public static Vector3 operator /(Vector3 a, float d) => new(a.n / d);
    public static Vector3 operator *(Quaternion q, Vector3 v) => new(N.Vector3.Transform(v.n, q.q));

    public override string ToString() => $"({x}, {y}, {z})";
}

public struct Quaternion
{
    internal N.Quaternion q;

    Quaternion(N.Quaternion q) => this.q = q;

    public static Quaternion identity => new(N.Quaternion.Identity);

    // Turns +z onto forward, with +y up.
    public static Quaternion LookRotation(Vector3 forward) =>
        new(N.Quaternion.CreateFromRotationMatrix(N.Matrix4x4.CreateWorld(default, -forward.n, N.Vector3.UnitY)));

    // Degrees; turns about z, then x, then y.
    public static Quaternion Euler(float x, float y, float z) =>
        new(N.Quaternion.CreateFromYawPitchRoll(y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180));

    public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => new(N.Quaternion.Lerp(a.q, b.q, Math.Clamp(t, 0, 1)));

    internal static Quaternion Inverse(Quaternion r) => new(N.Quaternion.Inverse(r.q));

    public static Quaternion operator *(Quaternion a, Quaternion b) => new(a.q * b.q);

    public override string ToString() => q.ToString();
}
