// A plain stand-in for the Unity engine: what src/ and the start call, and the engine's part.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    public static readonly List<GameObject> scene = new();
    internal static readonly List<(MonoBehaviour b, string m, float t)> invokes = new();
    static readonly HashSet<Component> started = new();

    public static void Log(string s) => Console.WriteLine($"{Time.time:F2} {s}");

    // Start before a component's first Update, then the due Invokes.
    public static void Frame(float dt)
    {
        Time.deltaTime = dt;
        Time.time += dt;
        foreach (GameObject o in scene.ToArray())
        {
            foreach (Component c in o.components)
            {
                if (!scene.Contains(o)) break;
                if (started.Add(c)) c.Send("Start");
                c.Send("Update");
            }
        }
        foreach (var i in invokes.FindAll(i => i.t <= Time.time))
        {
            invokes.Remove(i);
            i.b.Send(i.m);
        }
    }
}

public static class Time { public static float deltaTime, time; }

public class Object
{
    public string name;

    /// <summary>
    /// The rotation is ignored here, unlike Unity, which applies it to the clone.
    /// </summary>
    public static GameObject Instantiate(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        GameObject o = new(prefab.name + "(Clone)");
        o.transform.position = position;
        prefab.components.ForEach(c => o.Add((Component)c.MemberwiseClone()));
        Engine.Log($"{o.name} appears at {position}");
        return o;
    }

    /// <summary>
    /// Unlike Unity, which destroys at the end of the frame, this removes the object at once, and a
    /// Component argument removes nothing instead of that component.
    /// </summary>
    public static void Destroy(Object o) => Engine.scene.Remove(o as GameObject);
}

public class GameObject : Object
{
    internal readonly List<Component> components = new();
    public readonly Transform transform = new();

    public GameObject(string name)
    {
        this.name = name;
        Engine.scene.Add(this);
    }

    public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
    internal Component Add(Component c)
    {
        components.Add(c);
        c.gameObject = this;
        c.Send("Awake");
        return c;
    }

    public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
    public void SendMessage(string method) => components.ForEach(c => c.Send(method));
}

public class Component : Object
{
    public GameObject gameObject;

    public Transform transform => gameObject.transform;
    public T GetComponent<T>() where T : Component => (T)gameObject.GetComponent(typeof(T));

    // Messages reach private methods, as in Unity.
    internal void Send(string method) =>
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
}

/// <summary>
/// Here enabled is never read, unlike Unity, which skips Update on a disabled Behaviour.
/// </summary>
public class Behaviour : Component { public bool enabled = true; }

public class MonoBehaviour : Behaviour
{
    public void Invoke(string method, float delay) => Engine.invokes.Add((this, method, Time.time + delay));
}

public class Transform : Component
{
    public Vector3 position;
    public Vector3 localScale = new(1, 1, 1);
}

public record struct Vector2(float x, float y)
{
    public static Vector2 zero => default;
    public static Vector2 operator *(Vector2 v, float f) => new(v.x * f, v.y * f);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

/// <summary>
/// Here == is exact record equality, whereas Unity's Vector3 == also counts vectors within about
/// 1e-5 as equal.
/// </summary>
public record struct Vector3(float x, float y, float z)
{
    public static Vector3 MoveTowards(Vector3 a, Vector3 b, float d)
    {
        float dx = b.x - a.x, dy = b.y - a.y, dz = b.z - a.z, m = MathF.Sqrt(dx * dx + dy * dy + dz * dz);
        return m <= d ? b : new(a.x + dx / m * d, a.y + dy / m * d, a.z + dz / m * d);
    }
}

public struct Quaternion { public static Quaternion identity; }

public class Camera : Behaviour
{
    public static Camera main;
    public float orthographicSize, aspect;

    public Camera() => main = this;
}

public class SpriteRenderer : Component { public Sprite sprite; }
public class Sprite : Object { public Bounds bounds; }
public record struct Bounds(Vector3 size);

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public static class PlayerPrefs
{
    /// <summary>
    /// Values are kept in memory only and lost when the process ends, unlike Unity, which saves
    /// PlayerPrefs to disk.
    /// </summary>
    static readonly Dictionary<string, int> ints = new();

    public static int GetInt(string key, int value) => ints.GetValueOrDefault(key, value);
    public static void SetInt(string key, int value) => ints[key] = value;
}

public class Animator : Behaviour
{
    public void Play(string state) => Engine.Log($"{gameObject.name} plays {state}");
}

public class AudioClip : Object { }

public class AudioSource : Behaviour
{
    public AudioClip clip;

    public void Play() => PlayOneShot(clip);
    public void Stop() => Engine.Log($"{gameObject.name} stops {clip.name}");
    public void PlayOneShot(AudioClip clip) => Engine.Log($"{gameObject.name} plays {clip.name}");
}
