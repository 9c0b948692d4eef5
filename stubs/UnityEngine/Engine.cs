/*
 * Stands in for the Unity engine's player loop: the scene, its frames, the messages that scripts
 * get, prefab copies, triggers, scene loads and the pointer's clicks. The host calls it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        // The scenes by build index, as the host registers them.
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> destroyed = new List<GameObject>();
        internal static int? sceneToLoad;
        static HashSet<Component> awoken = new HashSet<Component>();
        static HashSet<Component> started = new HashSet<Component>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        static bool loading;

        public static IEnumerable<GameObject> Objects
        {
            get { return objects; }
        }

        // A prefab is kept out of the scene.
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        // Destroys every object of the scene and builds the scene registered under index.
        public static void Load(int index)
        {
            objects.ForEach(o => o.inScene = false);
            objects.Clear();
            destroyed.Clear();
            awoken.Clear();
            started.Clear();
            touching.Clear();
            loading = true;
            Scenes[index]();
            loading = false;
            foreach (GameObject o in objects.ToArray())
            {
                Wake(o);
            }
        }

        // Holds keys for a number of frames; they are down in the first.
        public static void Play(int frames, params KeyCode[] keys)
        {
            for (int i = 0; i < frames; i++)
            {
                Input.held = keys;
                Input.down = i == 0 ? keys : new KeyCode[0];
                Frame();
            }
        }

        // The pointer clicks the button of the object named name.
        public static void Click(string name)
        {
            Button button = objects.FirstOrDefault(o => o.name == name)?.GetComponent<Button>();
            if (button != null && button.interactable && button.gameObject.activeInHierarchy)
            {
                button.onClick.Invoke();
            }
        }

        static void Frame()
        {
            GameObject[] scene = objects.ToArray();
            foreach (MonoBehaviour script in Scripts(scene))
            {
                if (started.Add(script))
                {
                    Send(script, "Start");
                }
            }
            // Here Update runs before FixedUpdate, and FixedUpdate runs exactly once per frame
            // while timeScale is above 0. Unity runs FixedUpdate first, zero or more times a frame
            // at its fixed step.
            foreach (MonoBehaviour script in Scripts(scene))
            {
                Send(script, "Update");
            }
            if (Time.timeScale > 0)
            {
                foreach (MonoBehaviour script in Scripts(scene))
                {
                    Send(script, "FixedUpdate");
                }
                foreach (Rigidbody2D body in Active<Rigidbody2D>())
                {
                    // Bodies move only by their velocity: no gravity pulls them and no collider
                    // stops them, whereas Unity's default dynamic Rigidbody2D falls under gravity
                    // and collides.
                    body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
                }
                Triggers();
            }
            foreach (Animator animator in Active<Animator>())
            {
                animator.Advance(Time.deltaTime);
            }
            foreach (GameObject o in destroyed)
            {
                Leave(o);
            }
            destroyed.Clear();
            if (sceneToLoad != null)
            {
                int index = sceneToLoad.Value;
                sceneToLoad = null;
                Load(index);
            }
        }

        static IEnumerable<MonoBehaviour> Scripts(IEnumerable<GameObject> scene)
        {
            return scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components.ToArray()).OfType<MonoBehaviour>().Where(s => s.enabled);
        }

        internal static T[] Active<T>()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
        }

        // Trigger messages go to both objects when two colliders, one a trigger, begin or stop overlapping.
        static void Triggers()
        {
            BoxCollider2D[] colliders = Active<BoxCollider2D>().Where(c => c.enabled).ToArray();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    // Any overlapping pair with a trigger counts, with no Rigidbody2D needed and
                    // no OnTriggerStay2D sent. Unity sends trigger messages only when one of the
                    // two objects has a Rigidbody2D.
                    if ((colliders[i].isTrigger || colliders[j].isTrigger) && colliders[i].Overlaps(colliders[j]))
                    {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            foreach (var pair in now.Except(touching))
            {
                Touch(pair, "OnTriggerEnter2D");
            }
            foreach (var pair in touching.Except(now))
            {
                Touch(pair, "OnTriggerExit2D");
            }
            touching = now;
        }

        static void Touch((BoxCollider2D a, BoxCollider2D b) pair, string message)
        {
            foreach (MonoBehaviour script in Scripts(new[] { pair.a.gameObject }))
            {
                Send(script, message, pair.b);
            }
            foreach (MonoBehaviour script in Scripts(new[] { pair.b.gameObject }))
            {
                Send(script, message, pair.a);
            }
        }

        // Finds the message by name, private ones too; an exception is logged, as the console does.
        static void Send(Component script, string message, object argument = null)
        {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + script.GetType().Name + "." + message);
            }
        }

        internal static void Join(GameObject o)
        {
            o.inScene = true;
            objects.Add(o);
            foreach (Transform child in o.transform.children)
            {
                Join(child.gameObject);
            }
        }

        static void Leave(GameObject o)
        {
            o.inScene = false;
            objects.Remove(o);
            foreach (Transform child in o.transform.children)
            {
                Leave(child.gameObject);
            }
        }

        // Awake runs once for the scripts of an object that is active in the hierarchy.
        internal static void Wake(GameObject o)
        {
            if (loading || !o.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour script in o.GetComponents<MonoBehaviour>())
            {
                if (awoken.Add(script))
                {
                    Send(script, "Awake");
                }
            }
            foreach (Transform child in o.transform.children.ToArray())
            {
                Wake(child.gameObject);
            }
        }

        internal static T Instantiate<T>(T original, Transform parent, Vector3? position, Quaternion rotation) where T : Object
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = Copy(original as GameObject ?? ((Component)(object)original).gameObject, map);
            foreach (var pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            copy.transform.SetParent(parent);
            if (position != null)
            {
                copy.transform.position = position.Value;
                copy.transform.rotation = rotation;
            }
            Join(copy);
            Wake(copy);
            return (T)map[original];
        }

        static GameObject Copy(GameObject original, Dictionary<object, object> map)
        {
            var copy = new GameObject(original.name, false);
            copy.tag = original.tag;
            copy.SetActive(original.activeSelf);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component component in original.components.Where(c => !(c is Transform)))
            {
                var added = (Component)Activator.CreateInstance(component.GetType(), true);
                added.gameObject = copy;
                copy.components.Add(added);
                map[component] = added;
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, map).transform.SetParent(copy.transform);
            }
            return copy;
        }

        // Fields are copied; one that points into the original points at the same part of the copy.
        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(from);
                    field.SetValue(to, value != null && map.TryGetValue(value, out object moved) ? moved : value);
                }
            }
        }
    }
}
