using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads a scene through play's registration and runs frames with keys held.
public static class Game
{
    static Game() { Scenes.Register(); }

    public static void Load(string scene)
    {
        Engine.Load(scene);
        Input.mousePosition = new Vector3(400, 300, 0);
        Run(1);
        AudioSource.played.Clear();
    }

    public static void Run(int frames, params KeyCode[] keys)
    {
        Input.held = new HashSet<KeyCode>(keys);
        for (int i = 0; i < frames; i++) Engine.Frame();
    }

    public static GameObject Find(string name) { return Engine.objects.First(o => o.name == name); }

    public static GameObject[] All(string name) { return Engine.objects.Where(o => o.name == name).ToArray(); }

    public static Player player { get { return Find("Player").GetComponent<Player>(); } }
}
