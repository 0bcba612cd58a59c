// Stand-in for the Unity engine: audio, lights, sprites and the assets read from Resources/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public class Sprite : Object { }

    public class Light : Component
    {
        public float intensity = 1;
    }

    // Plays nothing aloud: it records each clip's name for the host to print.
    public class AudioSource : Component
    {
        public static List<string> played = new List<string>();
        float endTime;

        public bool isPlaying { get { return Time.time < endTime; } }

        public void PlayOneShot(AudioClip clip)
        {
            played.Add(clip.name);
            endTime = Time.time + clip.length;
        }
    }

    // Reads the folder Resources/ beside the running assembly.
    public static class Resources
    {
        static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = Path.Combine(root, path + Extension(systemTypeInstance));
            return File.Exists(file) ? Read(file, systemTypeInstance) : null;
        }

        // One asset for each file of the folder, sorted by name.
        public static T[] LoadAll<T>(string path) where T : Object
        {
            return Directory.GetFiles(Path.Combine(root, path), "*" + Extension(typeof(T)))
                .OrderBy(f => f, StringComparer.Ordinal).Select(f => (T)Read(f, typeof(T))).ToArray();
        }

        static string Extension(Type type)
        {
            return type == typeof(AudioClip) ? ".wav" : type == typeof(Sprite) ? ".png" : ".prefab";
        }

        static Object Read(string file, Type type)
        {
            string name = Path.GetFileNameWithoutExtension(file);
            if (type == typeof(Sprite)) return new Sprite { name = name };
            if (type == typeof(AudioClip))
            {
                // Data size over byte rate, from a plain 44-byte WAV header.
                byte[] wav = File.ReadAllBytes(file);
                return new AudioClip { name = name, length = BitConverter.ToInt32(wav, 40) / (float)BitConverter.ToInt32(wav, 28) };
            }
            // A prefab: "tag: NAME", then one component type name a line; it is not in the scene.
            string[] lines = File.ReadAllLines(file);
            GameObject prefab = new GameObject(name, false) { tag = lines[0].Substring("tag: ".Length) };
            foreach (string line in lines.Skip(1).Where(l => l.Trim() != ""))
            {
                prefab.AddComponent(AppDomain.CurrentDomain.GetAssemblies()
                    .Where(a => a == typeof(Object).Assembly || a.GetReferencedAssemblies().Any(r => r.Name == "UnityEngine"))
                    .SelectMany(a => a.GetTypes()).First(t => t.Name == line.Trim() && typeof(Component).IsAssignableFrom(t)));
            }
            return prefab;
        }
    }
}
