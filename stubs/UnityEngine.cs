// Stand-in for the Unity engine: called members only.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public enum KeyCode { A, D, E, R, S, W, LeftShift, Escape }

public enum Space { World }

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
}

public record struct Quaternion(Vector3 eulerAngles)
{
    public static Quaternion Euler(float x, float y, float z) => new(new(x, y, z));
}

public class GameObject
{
    public string tag;
    public Transform transform => field ??= new Transform { gameObject = this };
    public List<Component> components = new();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public void SendMessage(string methodName, params object[] values)
    {
        foreach (var component in components)
        {
            component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, values);
        }
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;

    public T GetComponentInChildren<T>() =>
        gameObject.components.OfType<T>().Concat(transform.children.Select(child => child.GetComponentInChildren<T>())).FirstOrDefault(found => found != null);
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;
    public List<Transform> children = new();

    public Vector3 forward => new(MathF.Sin(rotation.eulerAngles.y * MathF.PI / 180f), 0f, MathF.Cos(rotation.eulerAngles.y * MathF.PI / 180f));

    public void Rotate(float x, float y, float z, Space relativeTo) => rotation.eulerAngles += new Vector3(x, y, z);

    public void SetParent(Transform parent) => parent.children.Add(this);
}

public class MonoBehaviour : Component
{
    /// <summary>
    /// Runs the routine only up to its first yield and never resumes it, unlike Unity, which
    /// resumes it on later frames.
    /// </summary>
    public void StartCoroutine(System.Collections.IEnumerator routine) => routine.MoveNext();
}

public class Camera : Component
{
    public bool enabled = true;
}

public class Rigidbody : Component
{
    public Vector3 velocity;
}

public class Collider : Component
{
}

public class Collision
{
    public Collider collider;
}

public record WaitForSeconds(float seconds);

public static class Physics
{
    /// <summary>
    /// Starts at zero, unlike Unity's default of (0, -9.81, 0), so the harness adds no fall.
    /// </summary>
    public static Vector3 gravity;
}

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public static class Input
{
    public static HashSet<KeyCode> held = new(), down = new();

    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => down.Contains(key);
}

public static class Time
{
    /// <summary>
    /// Fixed, unlike Unity's measured frame time.
    /// </summary>
    public static float deltaTime = 0.02f;
}

public static class Application
{
    public static event Action quitting;

    public static void Quit() => quitting?.Invoke();
}
