// Plays the Unity engine's part: builds the one scene with blank placeholders for art, and plays a round from standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        var controller = Load();
        Engine.Frame(0.02f);
        Console.WriteLine("best " + GameObject.Find("ob4").GetComponent<Text>().text);
        controller.StartGame();
        var seen = new HashSet<GameObject>();
        while (Engine.scene.Contains(controller.gameObject))
        {
            Engine.Frame(0.02f);
            foreach (var item in Engine.scene.FindAll(g => g.GetComponent<MoveComponent>() != null && g.transform.children.Count > 0 && seen.Add(g)))
            {
                Console.WriteLine("room " + Controller.currentRoom + ", item " + item.transform.GetChild(0).gameObject.name);
                string line = Console.ReadLine();
                if (line == "r" || line == "l")
                    Swipe(item, line == "r" ? 1 : -1);
            }
        }
        Engine.Frame(0.02f);
        Console.WriteLine("best " + GameObject.Find("ob4").GetComponent<Text>().text);
    }

    public static Controller Load()
    {
        SceneManager.loader = Build;
        SceneManager.LoadScene("Game");
        return GameObject.Find("Controller").GetComponent<Controller>();
    }

    public static void Swipe(GameObject item, float dx)
    {
        foreach (var phase in new[] { TouchPhase.Began, TouchPhase.Moved })
        {
            var at = item.transform.position;
            Input.touches = new[] { new Touch { phase = phase, position = new Vector2(at.x + (int)phase * dx * 0.3f, at.y) } };
            Engine.Frame(0.02f);
        }
        Input.touches = new Touch[0];
    }

    static void Build(string scene)
    {
        var controller = new GameObject("Controller").AddComponent<Controller>();
        for (int i = 1; i <= 7; i++)
        {
            var text = new GameObject(i == 6 ? "lives" : "ob" + i);
            text.AddComponent<Text>().text = i == 6 ? "3" : "";
            typeof(Controller).GetField("ob" + i).SetValue(controller, text);
        }
        int prefabs = Engine.scene.Count;
        var item = controller.ComponentPic = Prefab(20, "item");
        item.GetComponent<GenerateRoom>().isComponent = true;
        item.AddComponent<Rigidbody2D>();
        item.AddComponent<Collider2D>();
        item.AddComponent<MoveComponent>().mySound = item.AddComponent<AudioSource>();
        controller.RoomPic = Prefab(4, "room");
        Engine.scene.RemoveRange(prefabs, Engine.scene.Count - prefabs);
        Wall<LeftCollider>(-5, 0, 1, 30);
        Wall<RightCollider>(5, 0, 1, 30);
        Wall<BottomCollider>(0, -7, 30, 1);
    }

    static GameObject Prefab(int count, string kind)
    {
        var prefab = new GameObject(kind);
        prefab.AddComponent<GenerateRoom>().rooms = Enumerable.Range(0, count).Select(i => new GameObject(i * 4 / count + 1 + " " + kind + " " + i)).ToArray();
        return prefab;
    }

    static void Wall<T>(float x, float y, float width, float height) where T : MonoBehaviour, new()
    {
        var wall = new GameObject(typeof(T).Name);
        wall.transform.position = new Vector3(x, y, 0);
        var collider = wall.AddComponent<Collider2D>();
        collider.size = new Vector2(width, height);
        collider.isTrigger = true;
        wall.AddComponent<T>();
    }
}
