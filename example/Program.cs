// Plays the Unity engine's part.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Drives a console run of the game in place of the Unity engine. Load installs Build as the scene
/// loader, loads the scene and returns the Controller. Main then prints the best score, starts a
/// game and steps 0.02-second frames until the Controller's object leaves the scene. Each new
/// cloned item with a child is announced with the current room and the child's name. A typed r or l
/// becomes a Swipe of 0.3 to the right or left.
/// </summary>
public static class Program
{
    public static void Main()
    {
        var controller = Load();
        // The FindAll predicate calls Add on this set, so only items not yet seen pass, and each
        // item is announced once.
        HashSet<GameObject> seen = [];
        void Best()
        {
            // Runs one frame first so that Start and Update have run before ob4's text is read.
            Engine.Frame(0.02f);
            Console.WriteLine("best " + GameObject.Find("ob4").GetComponent<Text>().text);
        }
        Best();
        controller.StartGame();
        // Ends once the Controller's object has been destroyed, which removes it from the scene
        // list.
        while (Engine.scene.Contains(controller.gameObject))
        {
            Engine.Frame(0.02f);
            foreach (var item in Engine.scene.FindAll(g => g.name == "item(Clone)" && g.transform.children.Count > 0 && seen.Add(g)))
            {
                Console.WriteLine("room " + Controller.currentRoom + ", item " + item.transform.GetChild(0).gameObject.name);
                var line = Console.ReadLine();
                if (line is "r" or "l")
                    Swipe(item, line == "r" ? 0.3f : -0.3f);
            }
        }
        Best();
    }

    public static Controller Load()
    {
        SceneManager.loader = Build;
        SceneManager.LoadScene("Game");
        return GameObject.Find("Controller").GetComponent<Controller>();
    }

    public static void Swipe(GameObject item, float dx)
    {
        Vector2 at = item.transform.position;
        // The Began frame passes zero seconds so nothing moves between press and drag. For
        // example, an item at (2, 5) with dx 0.3 is dragged to (2.3, 5).
        Input.touches = [new(TouchPhase.Began, at)];
        Engine.Frame(0);
        Input.touches[0] = new(TouchPhase.Moved, new(at.x + dx, at.y));
        Engine.Frame(0.02f);
        Input.touches = [];
    }

    static void Build(string scene)
    {
        var controller = new GameObject("Controller").AddComponent<Controller>();
        for (int i = 1; i < 8; i++)
            typeof(Controller).GetField("ob" + i).SetValue(controller, new GameObject(i == 6 ? "lives" : "ob" + i).AddComponent<Text>().gameObject);
        controller.ob6.GetComponent<Text>().text = "3";
        // Walls are 20 by 20 triggers, so the left wall spans x from -25 to -5. A body enters a
        // wall when its position crosses into that box during a frame.
        Wall(-15, 0).AddComponent<LeftCollider>();
        Wall(15, 0).AddComponent<RightCollider>();
        Wall(0, -17).AddComponent<BottomCollider>();
        controller.RoomPic = Prefab("room", 4);
        var item = controller.ComponentPic = Prefab("item", 20);
        item.GetComponent<GenerateRoom>().isComponent = true;
        item.AddComponent<Rigidbody2D>();
        item.AddComponent<Collider2D>();
        item.AddComponent<MoveComponent>().mySound = item.AddComponent<AudioSource>();
    }

    static GameObject Prefab(string kind, int count)
    {
        var prefab = new GameObject(kind);
        // The leading digit is i * 4 / count + 1, which splits the objects into four equal groups.
        // For count 20, i 0 to 4 give 1item0 to 1item4, and i 5 gives 2item5.
        prefab.AddComponent<GenerateRoom>().rooms = [.. Enumerable.Range(0, count).Select(i => new GameObject(i * 4 / count + 1 + kind + i))];
        // Every constructor appended to the scene, so this drops the prefab and its count
        // children. Without it they would get frames, be found by name and collide.
        Engine.scene.RemoveRange(Engine.scene.Count - count - 1, count + 1);
        return prefab;
    }

    static GameObject Wall(float x, float y)
    {
        var wall = new GameObject("wall");
        wall.transform.position = new(x, y, 0);
        wall.components.Add(new Collider2D { gameObject = wall, size = new(20, 20), isTrigger = true });
        return wall;
    }
}
