// A plain stand-in for the Unity engine: only the members that src/ calls, and one frame of its loop for the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Quaternion { }

    public class Transform
    {
        public GameObject gameObject;
        public Vector3 position, forward;
        public Quaternion rotation;
        public List<Transform> children = new();
        public Transform parent { set { value.children.Add(this); } }
        public Transform GetChild(int index) => children[index];
    }

    public class GameObject
    {
        public string name;
        public bool activeSelf = true;
        public Transform transform = new();
        public List<Behaviour> components = new();
        public GameObject(string name) { this.name = name; transform.gameObject = this; Engine.scene.Add(this); }
        public void SetActive(bool value) { activeSelf = value; }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Behaviour, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        public static GameObject Find(string name) => Engine.scene.Find(g => g.activeSelf && g.name == name);
    }

    public class Behaviour
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)");
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.components.AddRange(original.components.Select(c => (Behaviour)c.MemberwiseClone()));
            copy.components.ForEach(c => c.gameObject = copy);
            return copy;
        }
        public static void Destroy(GameObject obj)
        {
            Engine.scene.Remove(obj);
            Engine.routines.RemoveAll(r => r.owner.gameObject == obj);
            foreach (var child in obj.transform.children)
                Destroy(child.gameObject);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal object Call(string method, params object[] args) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
        public void Invoke(string method, float seconds) { Engine.routines.Add((this, Engine.Wait(Later(method, seconds)))); }
        IEnumerator Later(string method, float seconds)
        {
            yield return new WaitForSeconds(seconds);
            Call(method);
        }
        public void StartCoroutine(string method) { Engine.routines.Add((this, Engine.Wait((IEnumerator)Call(method)))); }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;
    }

    public class Rigidbody2D : Behaviour
    {
        public Vector2 velocity;
        public void AddForce(Vector2 force)
        {
            velocity.x += force.x * 0.02f;
            velocity.y += force.y * 0.02f;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
    }

    public class Camera
    {
        public static Camera main = new();
        public Transform transform = new();
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform => collider.transform;
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) =>
            new RaycastHit2D { collider = Engine.All<Collider2D>().Find(c => Engine.Holds(c, origin, new Vector2(0, 0))) };
    }

    public enum TouchPhase { Began, Moved }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        public static Touch[] touches = { };
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new();
        public static int GetInt(string key, int defaultValue) => values.GetValueOrDefault(key, defaultValue);
        public static void SetInt(string key, int value) { values[key] = value; }
    }

    public static class Time
    {
        public static float timeScale = 1f;
    }

    public static class Random
    {
        public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Engine
    {
        public static List<GameObject> scene = new();
        internal static List<(MonoBehaviour owner, IEnumerator body)> routines = new();
        static HashSet<MonoBehaviour> started = new();
        static float delta;

        public static void Frame(float seconds)
        {
            delta = seconds * Time.timeScale;
            var behaviours = All<MonoBehaviour>();
            foreach (var b in behaviours)
                if (started.Add(b))
                    b.Call("Start");
            foreach (var b in behaviours)
                if (scene.Contains(b.gameObject))
                    b.Call("Update");
            foreach (var r in routines.ToList())
                if (routines.Contains(r) && !r.body.MoveNext())
                    routines.Remove(r);
            var triggers = All<Collider2D>().FindAll(c => c.isTrigger);
            foreach (var body in All<Rigidbody2D>())
            {
                var own = body.gameObject.GetComponent<Collider2D>();
                Vector2 from = body.transform.position;
                body.velocity.y -= 9.81f * delta;
                body.transform.position.x += body.velocity.x * delta;
                body.transform.position.y += body.velocity.y * delta;
                foreach (var c in triggers)
                    if (scene.Contains(body.gameObject) && !Holds(c, from, own.size) && Holds(c, body.transform.position, own.size))
                        foreach (var b in c.gameObject.components.OfType<MonoBehaviour>())
                            b.Call("OnTriggerEnter2D", own);
            }
        }

        internal static IEnumerator Wait(IEnumerator body)
        {
            while (body.MoveNext())
            {
                float wait = body.Current is WaitForSeconds w ? w.seconds : 0;
                do
                    yield return null;
                while ((wait -= delta) > 0);
            }
        }

        internal static List<T> All<T>() => scene.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToList();

        internal static bool Holds(Collider2D c, Vector2 point, Vector2 size) =>
            Math.Abs(point.x - c.transform.position.x) * 2 < c.size.x + size.x && Math.Abs(point.y - c.transform.position.y) * 2 < c.size.y + size.y;
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static Action<string> loader;
        static string active;
        public static Scene GetActiveScene() => new Scene { name = active };
        public static void LoadScene(string name)
        {
            active = name;
            Engine.scene.Clear();
            Engine.routines.Clear();
            loader(name);
        }
    }
}
