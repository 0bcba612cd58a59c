/*
 * Load builds a scene, points the mouse at screen (400, 300), which ScreenPointToRay maps to the
 * camera's own x and z, clears recorded clips and runs one frame so that every Start has run. Run
 * replaces the held keys for all its frames, so GetKeyDown fires only on its first frame.
 */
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
        AudioSource.played.Clear();
        Run(1);
    }

    public static void Run(int frames, params KeyCode[] keys)
    {
        Input.held = new HashSet<KeyCode>(keys);
        for (int i = 0; i < frames; i++) Engine.Frame();
    }

    public static GameObject Find(string name) { return Engine.objects.First(o => o.name == name); }

    public static GameObject[] All(string name) { return Engine.objects.Where(o => o.name == name).ToArray(); }

    public static GameObject Spawn(string prefab, float x, float z)
    {
        // The loaded prefab is not in the scene, so only the clone joins Engine.objects.
        GameObject go = (GameObject)Object.Instantiate(Resources.Load<GameObject>(prefab));
        go.transform.position = new Vector3(x, 0.5f, z);
        return go;
    }

    public static int Played(string clip) { return AudioSource.played.Count(c => c == clip); }

    public static Player player { get { return Find("Player").GetComponent<Player>(); } }
}
