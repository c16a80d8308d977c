// Stand-in for the Unity engine's player loop: scenes, Awake/Start/Update, messages, coroutines,
// invokes and deferred destroys. The host program (the player) registers scene builders, feeds
// input and runs frames through this class; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        private sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float resumeAt;
            public int frame;
        }

        private sealed class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float next, rate;
        }

        /// <summary>The fixed frame step, Time.deltaTime.</summary>
        public const float deltaTime = 0.02f;
        /// <summary>One builder per scene name, as SceneManager.LoadScene finds them.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        /// <summary>Input of the coming frame; cleared after it.</summary>
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        public static bool mouseDown;
        /// <summary>Set by Application.Quit.</summary>
        public static bool quitting;

        internal static float time;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly List<Invocation> invocations = new List<Invocation>();
        private static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        private static int frameCount;
        private static bool building;
        private static string pendingScene;

        /// <summary>The scene's root objects, in the order they were made.</summary>
        public static List<GameObject> roots => objects.FindAll(o => o.transform.parent == null);

        /// <summary>Removes the scene's objects and builds the named one; Awake follows the builder.</summary>
        public static void LoadScene(string name)
        {
            pendingScene = null;
            if (!scenes.TryGetValue(name, out Action build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (GameObject o in objects.ToArray())
            {
                Kill(o);
            }
            objects.Clear();
            behaviours.Clear();
            routines.Clear();
            invocations.Clear();
            destroys.Clear();
            building = true;
            try
            {
                build();
            }
            finally
            {
                building = false;
            }
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (b.gameObject.activeInHierarchy)
                {
                    Awake(b);
                }
            }
        }

        /// <summary>
        /// One frame: Start, then the input events (as the event system sends them before the
        /// scripts' Update), Update, coroutines and invokes, destroys, then a pending scene load.
        /// </summary>
        public static void Frame(Action events = null)
        {
            frameCount++;
            time = frameCount * deltaTime;
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (Runs(b) && !b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            events?.Invoke();
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (Runs(b) && b.started)
                {
                    Call(b, "Update");
                }
            }
            foreach (Routine r in routines.ToArray())
            {
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(r);
                }
                else if (r.frame < frameCount && Due(r.resumeAt))
                {
                    Step(r);
                }
            }
            foreach (Invocation i in invocations.ToArray())
            {
                if (i.owner.destroyed)
                {
                    invocations.Remove(i);
                }
                else if (invocations.Contains(i) && Due(i.next))
                {
                    i.next += i.rate;
                    Call(i.owner, i.method);
                }
            }
            foreach (var pair in destroys.ToArray())
            {
                if (Due(pair.Value))
                {
                    destroys.Remove(pair);
                    Kill(pair.Key);
                }
            }
            keysDown.Clear();
            keysUp.Clear();
            mouseDown = false;
            if (pendingScene != null)
            {
                LoadScene(pendingScene);
            }
        }

        internal static void RequestScene(string name)
        {
            pendingScene = pendingScene ?? name;
        }

        private static bool Due(float at)
        {
            return time + 0.0001f >= at;
        }

        private static bool Runs(MonoBehaviour b)
        {
            return !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy;
        }

        internal static void Added(Component component)
        {
            if (component is MonoBehaviour b)
            {
                behaviours.Add(b);
                if (!building && b.gameObject.activeInHierarchy)
                {
                    Awake(b);
                }
            }
        }

        /// <summary>An object became active: Awake for its behaviours and its children's that have not had it.</summary>
        internal static void Activated(GameObject o)
        {
            if (building || !o.activeInHierarchy)
            {
                return;
            }
            // Only Awake is sent here; Unity also sends OnEnable to behaviours that become active.
            foreach (Component c in o.components.ToArray())
            {
                if (c is MonoBehaviour b)
                {
                    Awake(b);
                }
            }
            foreach (Transform child in o.transform.children.ToArray())
            {
                Activated(child.gameObject);
            }
        }

        private static void Awake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
        }

        /// <summary>A message found by name on the type or its base classes, the most derived first.</summary>
        private static MethodInfo Find(Type type, string name)
        {
            string key = type.FullName + "." + name;
            if (!methods.TryGetValue(key, out MethodInfo found))
            {
                for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[key] = found;
            }
            return found;
        }

        private static bool Call(MonoBehaviour b, string name)
        {
            MethodInfo method = Find(b.GetType(), name);
            if (method == null)
            {
                return false;
            }
            try
            {
                // A message method returning IEnumerator, such as an IEnumerator Start, only
                // builds its enumerator, which is dropped. Unity runs such a Start as a coroutine.
                method.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }

        internal static void SendMessage(GameObject o, string name)
        {
            bool received = false;
            foreach (Component c in o.components.ToArray())
            {
                if (c is MonoBehaviour b && !b.destroyed)
                {
                    received |= Call(b, name);
                }
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + name + " has no receiver!");
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
            return new Coroutine();
        }

        private static void Step(Routine r)
        {
            bool more;
            try
            {
                more = r.body.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            r.frame = frameCount;
            // Any yielded value other than WaitForSeconds resumes on the next frame. So yielding
            // the Coroutine from a nested StartCoroutine does not wait for that routine to finish,
            // as it would in Unity.
            r.resumeAt = time + (r.body.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        internal static void InvokeRepeating(MonoBehaviour owner, string method, float delay, float rate)
        {
            invocations.Add(new Invocation { owner = owner, method = method, next = time + delay, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour owner)
        {
            invocations.RemoveAll(i => i.owner == owner);
        }

        internal static void Destroy(Object obj, float delay)
        {
            destroys.Add(new KeyValuePair<Object, float>(obj, time + delay));
        }

        /// <summary>
        /// No OnDisable or OnDestroy is sent to destroyed behaviours, here or on a scene load,
        /// whereas Unity sends OnDestroy in both cases.
        /// </summary>
        private static void Kill(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            if (obj is GameObject o)
            {
                foreach (Transform child in o.transform.children.ToArray())
                {
                    Kill(child.gameObject);
                }
                o.transform.SetParent(null, true);
                foreach (Component c in o.components)
                {
                    c.destroyed = true;
                }
                objects.Remove(o);
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
            }
            obj.destroyed = true;
            if (obj is MonoBehaviour b)
            {
                behaviours.Remove(b);
            }
            behaviours.RemoveAll(x => x.destroyed);
        }

        /// <summary>
        /// Instantiate: the object with its children and components, fields copied, references into
        /// the original's own hierarchy pointing at the clone's; Awake runs on the clone at once.
        /// </summary>
        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(original, null, map);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (Object copy in map.Values)
            {
                for (Type t = copy.GetType(); t != typeof(Object); t = t.BaseType)
                {
                    // Every instance field is remapped, private and non-serialized ones included,
                    // whereas Unity's Instantiate remaps only serialized references.
                    foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.GetValue(copy) is Object value && map.TryGetValue(value, out Object mapped))
                        {
                            field.SetValue(copy, mapped);
                        }
                    }
                }
            }
            Activated(clone);
            return clone;
        }

        private static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            map[original] = copy;
            map[original.transform] = copy.transform;
            RectTransform from = (RectTransform)original.transform, to = (RectTransform)copy.transform;
            to.SetParent(parent, false);
            to.localPosition = from.localPosition;
            to.localScale = from.localScale;
            to.rotation = from.rotation;
            to.sizeDelta = from.sizeDelta;
            foreach (Component c in original.components)
            {
                if (c is Transform || c.destroyed)
                {
                    continue;
                }
                Component component = c.Copy();
                map[c] = component;
                copy.Attach(component);
                if (component is MonoBehaviour b)
                {
                    b.awoken = b.started = false;
                    behaviours.Add(b);
                }
            }
            foreach (Transform child in original.transform.children)
            {
                CloneTree(child.gameObject, copy.transform, map);
            }
            return copy;
        }
    }
}
