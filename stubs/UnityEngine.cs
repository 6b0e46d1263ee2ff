// A plain stand-in for the Unity engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector2(float x, float y)
{
    public static Vector2 operator -(Vector2 a, Vector2 b) => new(a.x - b.x, a.y - b.y);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public record struct Vector3(float x, float y, float z);

public struct Quaternion;

public class Transform
{
    public GameObject gameObject;
    public Vector3 position, forward;
    public Quaternion rotation;
    public List<Transform> children = [];
    public Transform parent { set => value.children.Add(this); }
    public Transform GetChild(int index) => children[index];
}

public class GameObject
{
    public string name;
    public bool activeSelf = true;
    public Transform transform = new();
    public List<MonoBehaviour> components = [];
    public GameObject(string name) { this.name = name; transform.gameObject = this; Engine.scene.Add(this); }
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : MonoBehaviour, new()
    {
        components.Add(new T { gameObject = this });
        return (T)components[^1];
    }
    public static GameObject Find(string name) => Engine.scene.Find(g => g.activeSelf && g.name == name);
}

public class MonoBehaviour
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name + "(Clone)");
        copy.transform.position = position;
        // Copies are shallow, so fields that point at the original's objects still point there.
        // Unity remaps such references to the copy.
        copy.components.AddRange(original.components.Select(c => (MonoBehaviour)c.MemberwiseClone()));
        copy.components.ForEach(c => c.gameObject = copy);
        foreach (var child in original.transform.children)
            Instantiate(child.gameObject, position, rotation).transform.parent = copy.transform;
        return copy;
    }
    public static void Destroy(GameObject obj)
    {
        // Removes at once, whereas Unity destroys at the end of the frame.
        Engine.scene.Remove(obj);
        foreach (var child in obj.transform.children)
            Destroy(child.gameObject);
    }
    internal object Call(string method, params object[] args) =>
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    public void Invoke(string method, float seconds) => Engine.routines.Add(Later(method, seconds), gameObject);
    IEnumerator Later(string method, float seconds)
    {
        yield return new WaitForSeconds(seconds);
        Call(method);
    }
    public void StartCoroutine(string method) => Engine.routines.Add((IEnumerator)Call(method), gameObject);
}

public class Collider2D : MonoBehaviour
{
    public Vector2 size = new(1, 1);
    public bool isTrigger;
    internal bool Holds(Vector2 point) => Math.Abs(point.x - transform.position.x) * 2 < size.x && Math.Abs(point.y - transform.position.y) * 2 < size.y;
}

public class Rigidbody2D : MonoBehaviour
{
    public Vector2 velocity;
    /// <summary>
    /// Adds force / 50 to the velocity at once, ignoring mass.
    /// </summary>
    public void AddForce(Vector2 force) => velocity = new(velocity.x + force.x / 50, velocity.y + force.y / 50);
}

public class AudioSource : MonoBehaviour
{
    public bool isPlaying;
    public void Play() => isPlaying = true;
}

public class Camera
{
    public static Camera main = new();
    public Transform transform = new();
    /// <summary>
    /// Returns the position unchanged, whereas Unity converts screen to world coordinates.
    /// </summary>
    public Vector3 ScreenToWorldPoint(Vector3 position) => position;
}

public record struct RaycastHit2D(Collider2D collider)
{
    public Transform transform => collider?.transform;
}

public static class Physics2D
{
    public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) =>
        new(Engine.All<Collider2D>().Find(c => c.Holds(origin)));
}

public enum TouchPhase { Began, Moved }

public record struct Touch(TouchPhase phase, Vector2 position);

public static class Input
{
    public static Touch[] touches = [];
    public static int touchCount => touches.Length;
    public static Touch GetTouch(int index) => touches[index];
}

public static class PlayerPrefs
{
    static Dictionary<string, int> values = [];
    public static int GetInt(string key, int defaultValue) => values.GetValueOrDefault(key, defaultValue);
    public static void SetInt(string key, int value) => values[key] = value;
}

public static class Time
{
    public static float timeScale = 1;
}

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public class WaitForSeconds(float seconds)
{
    internal float seconds = seconds;
}

public static class Engine
{
    public static List<GameObject> scene = [];
    internal static Dictionary<IEnumerator, GameObject> routines = [];
    static HashSet<MonoBehaviour> started = [];

    public static void Frame(float seconds)
    {
        var delta = seconds * Time.timeScale;
        foreach (var b in All<MonoBehaviour>())
            if (scene.Contains(b.gameObject))
            {
                if (started.Add(b))
                    b.Call("Start");
                b.Call("Update");
            }
        foreach (var (r, owner) in routines.ToList())
            if (!scene.Contains(owner) || !(r.Current is WaitForSeconds w && (w.seconds -= delta) > 0) && !r.MoveNext())
                routines.Remove(r);
        var triggers = All<Collider2D>().FindAll(c => c.isTrigger);
        foreach (var body in All<Rigidbody2D>())
        {
            var from = body.transform.position;
            body.velocity.y -= 9.81f * delta;
            body.transform.position = new(from.x + body.velocity.x * delta, from.y + body.velocity.y * delta, from.z);
            foreach (var c in triggers)
                if (scene.Contains(body.gameObject) && !c.Holds(from) && c.Holds(body.transform.position))
                    foreach (var b in c.gameObject.components)
                        b.Call("OnTriggerEnter2D", body.gameObject.GetComponent<Collider2D>());
        }
    }

    internal static List<T> All<T>() => scene.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToList();
}
