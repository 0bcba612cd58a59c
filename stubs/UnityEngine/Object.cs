// Stand-in for the Unity engine: objects, components and the frame loop that the host runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Puts a copy of a GameObject into the scene, with a copy of each component.
        public static Object Instantiate(Object original)
        {
            // Only a GameObject can be copied here, and a component passed in throws
            // InvalidCastException. Unity's Instantiate also clones a component together with its
            // object.
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.components.Clear();
            foreach (Component c in source.components)
            {
                // MemberwiseClone is shallow, so a clone's array and list fields are shared with
                // the original, whereas Unity gives the clone its own copies of serialized fields.
                Component clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour m) m.started = false;
                copy.components.Add(clone);
            }
            copy.transform = copy.GetComponent<Transform>();
            return copy;
        }

        // The object leaves the scene at the end of the frame.
        public static void Destroy(Object obj)
        {
            ((GameObject)obj).destroyed = true;
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string is accepted as a tag here, whereas Unity throws when a tag not defined in its
        /// tag settings is set.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool destroyed;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (inScene) Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(o => o.tag == tag).ToArray();
        }

        // Calls the named message on every MonoBehaviour of the object.
        internal void Send(string message, object arg)
        {
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList()) Engine.Call(m, message, arg);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        // Objects have no children here, so only the object itself is searched.
        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;

        public void Rotate(Vector3 eulers)
        {
            rotation.eulerAngles = rotation.eulerAngles + eulers;
        }

        // Turns about Y to face the target, 0 degrees facing +Z.
        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            rotation.eulerAngles = new Vector3(0, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
        }
    }

    // The scene and the frame loop; the host registers the scene builders and runs the frames.
    public static class Engine
    {
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string sceneName;
        public static List<GameObject> objects = new List<GameObject>();
        internal static string nextScene;
        internal static HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        // Every object leaves, then the registered builder makes the scene.
        public static void Load(string name)
        {
            objects.Clear();
            ignored.Clear();
            contacts.Clear();
            sceneName = name;
            nextScene = null;
            scenes[name]();
        }

        // Start on each MonoBehaviour not yet started.
        public static void StartAll()
        {
            for (int i = 0; i < objects.Count; i++)
            {
                foreach (MonoBehaviour m in objects[i].components.OfType<MonoBehaviour>().Where(m => !m.started).ToList())
                {
                    m.started = true;
                    Call(m, "Start", null);
                }
            }
        }

        public static void Frame()
        {
            StartAll();
            foreach (GameObject o in objects)
            {
                Rigidbody rb = o.GetComponent<Rigidbody>();
                // Velocity moves a body with no gravity, and solid colliders never push it back,
                // unlike Unity's Rigidbody.
                if (rb != null) o.transform.position = o.transform.position + rb.velocity * Time.deltaTime;
            }
            Collide();
            foreach (string message in new[] { "Update", "LateUpdate" })
            {
                for (int i = 0; i < objects.Count; i++)
                {
                    foreach (MonoBehaviour m in objects[i].components.OfType<MonoBehaviour>().Where(m => m.started).ToList()) Call(m, message, null);
                }
            }
            objects.RemoveAll(o => o.destroyed);
            if (nextScene != null) Load(nextScene);
            Time.time += Time.deltaTime;
            Input.EndFrame();
        }

        // Tells each overlapping pair, one side with a Rigidbody, of entering, staying and leaving.
        static void Collide()
        {
            List<BoxCollider> all = objects.SelectMany(o => o.components.OfType<BoxCollider>()).ToList();
            bool[] moving = all.Select(c => c.GetComponent<Rigidbody>() != null).ToArray();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    if (!moving[i] && !moving[j]) continue;
                    BoxCollider a = all[i], b = all[j];
                    if (ignored.Contains((a, b)) || ignored.Contains((b, a)) || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                    bool first = !contacts.Contains((a, b));
                    if (a.isTrigger || b.isTrigger)
                    {
                        string message = first ? "OnTriggerEnter" : "OnTriggerStay";
                        a.gameObject.Send(message, b);
                        b.gameObject.Send(message, a);
                    }
                    else if (first)
                    {
                        // Solid contacts get only OnCollisionEnter here, while Unity also sends
                        // OnCollisionStay and OnCollisionExit.
                        a.gameObject.Send("OnCollisionEnter", new Collision { gameObject = b.gameObject });
                        b.gameObject.Send("OnCollisionEnter", new Collision { gameObject = a.gameObject });
                    }
                }
            }
            // A destroyed object sends no exit.
            foreach ((Collider a, Collider b) in contacts.Where(p => !now.Contains(p) && (p.Item1.isTrigger || p.Item2.isTrigger)))
            {
                if (!objects.Contains(a.gameObject) || !objects.Contains(b.gameObject)) continue;
                a.gameObject.Send("OnTriggerExit", b);
                b.gameObject.Send("OnTriggerExit", a);
            }
            contacts = now;
        }

        // Messages are found by name, private methods included; an exception goes to standard error.
        internal static void Call(MonoBehaviour m, string message, object arg)
        {
            MethodInfo method = m.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try
            {
                method.Invoke(m, method.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }
    }
}
