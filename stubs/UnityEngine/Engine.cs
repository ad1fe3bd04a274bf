// Stand-in engine, host side: does what the Unity player does when it loads and runs a scene.
// The host builds objects while loading, then calls Wake and runs frames (lifecycle messages,
// coroutines, a simple physics step with triggers).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;

        internal static bool loading = true;
        internal static long frame;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        private static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        private static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

        internal static double Now => frame / 60.0;

        // Ends loading and wakes every component of the active scene objects, in creation order.
        public static void Wake()
        {
            loading = false;
            foreach (GameObject go in objects.ToArray())
                if (!go.prefab && go.activeInHierarchy)
                    foreach (Component c in go.comps.ToArray())
                        Awake(c);
        }

        // One frame: Start, Update, coroutines, physics; then the frame's input is cleared.
        public static void Frame()
        {
            if (loading)
                Wake();
            frame++;
            foreach (Component c in SceneComponents())
            {
                if (!c.started && c.awoken && Live(c) && Enabled(c))
                {
                    c.started = true;
                    // A Start that returns IEnumerator is called but its enumerator is thrown
                    // away, while Unity runs such a Start as a coroutine.
                    Call(c, "Start", null);
                }
            }
            foreach (Component c in SceneComponents())
                if (c.started && Live(c) && Enabled(c))
                    Call(c, "Update", null);
            foreach (Coroutine co in routines.ToArray())
                if (!co.done && frame >= co.readyFrame && Now + 1e-6 >= co.readyTime)
                    Step(co);
            routines.RemoveAll(co => co.done);
            // Physics and trigger messages come after Update and coroutines here, while Unity
            // steps physics and sends trigger messages before Update.
            Physics();
            Input.Clear();
        }

        public static void Run(float seconds)
        {
            long frames = (long)Math.Ceiling(seconds * 60.0 - 1e-4);
            for (long i = 0; i < frames; i++)
                Frame();
        }

        public static void Focus(bool focus)
        {
            foreach (Component c in SceneComponents())
                if (Live(c) && Enabled(c))
                    Call(c, "OnApplicationFocus", focus);
        }

        // The object and its children leave the scene and become a prefab asset.
        public static void MakePrefab(GameObject go)
        {
            Drop(c => Under(c.gameObject, go));
            Mark(go);
        }

        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            contacts.Clear();
            Input.Clear();
            frame = 0;
            // Fixed values for every run: a 1080-pixel screen width and English, where Unity reads
            // them from the device.
            Screen.width = 1080;
            Application.systemLanguage = SystemLanguage.English;
            Application.quitRequested = false;
            loading = true;
        }

        private static void Mark(GameObject go)
        {
            go.prefab = true;
            foreach (Transform t in go.transform.children)
                Mark(t.gameObject);
        }

        private static List<Component> SceneComponents()
        {
            var list = new List<Component>();
            foreach (GameObject go in objects)
                if (!go.prefab)
                    list.AddRange(go.comps);
            return list;
        }

        private static bool Live(Component c) => !c.Gone && !c.gameObject.prefab && c.gameObject.activeInHierarchy;

        private static bool Enabled(Component c) => !(c is Behaviour b) || b.enabled;

        internal static void Awake(Component c)
        {
            if (c.awoken || !Live(c))
                return;
            c.awoken = true;
            Call(c, "Awake", null);
        }

        // Wakes a tree that has become active in the scene (or was just instantiated).
        internal static void WakeTree(GameObject go)
        {
            if (loading || go.prefab || !go.activeInHierarchy)
                return;
            foreach (Component c in go.comps.ToArray())
                Awake(c);
            foreach (Transform t in go.transform.children.ToArray())
                WakeTree(t.gameObject);
        }

        internal static void ActiveChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (was && !now)
                Drop(c => Under(c.gameObject, go));
            else if (!was && now)
                WakeTree(go);
        }

        internal static bool Under(GameObject go, GameObject root)
        {
            for (Transform t = go.transform; t != null; t = t.up)
                if (ReferenceEquals(t.gameObject, root))
                    return true;
            return false;
        }

        // Ends the coroutines and trigger contacts of the components that match.
        internal static void Drop(Predicate<Component> match)
        {
            foreach (Coroutine co in routines)
                if (match(co.owner))
                    co.done = true;
            contacts.RemoveWhere(p => match(p.Item1) || match(p.Item2));
        }

        internal static void Remove(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Transform t in go.transform.children)
                Remove(t.gameObject);
        }

        // Runs a coroutine to its next yield and notes when it may go on.
        internal static void Step(Coroutine co)
        {
            if (!co.routine.MoveNext())
            {
                co.done = true;
                return;
            }
            co.readyFrame = frame + 1;
            // Any yield other than WaitForSeconds, a yielded Coroutine included, resumes on the
            // next frame; Unity would wait for a yielded Coroutine to finish.
            co.readyTime = co.routine.Current is WaitForSeconds w ? Now + w.seconds : 0.0;
        }

        // Calls the named instance method (any access, declared on the type or a base) if there is
        // one: with arg when it takes one parameter that fits it, else without arguments.
        internal static void Call(Component c, string name, object arg)
        {
            Type type = c.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo[] found))
            {
                var list = new List<MethodInfo>();
                for (Type t = type; t != null; t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1)
                            list.Add(m);
                methods[(type, name)] = found = list.ToArray();
            }
            MethodInfo none = null;
            foreach (MethodInfo m in found)
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 0)
                    none = none ?? m;
                else if (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg))
                {
                    Invoke(m, c, new[] { arg });
                    return;
                }
            }
            if (none != null)
                Invoke(none, c, null);
        }

        private static void Invoke(MethodInfo m, Component c, object[] args)
        {
            try
            {
                m.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        private static void Physics()
        {
            var boxes = new List<BoxCollider>();
            foreach (GameObject go in objects.ToArray())
            {
                if (go.prefab || !go.activeInHierarchy)
                    continue;
                foreach (Component c in go.comps)
                {
                    if (c is Rigidbody rb)
                    {
                        if (rb.useGravity)
                            rb.velocity.y += -9.81f * FrameTime;
                        go.transform.position += rb.velocity * FrameTime;
                    }
                    else if (c is BoxCollider box)
                        boxes.Add(box);
                }
            }
            // Each box's place, size and body are worked out once for the step, not once a pair.
            var bounds = new (Vector3 centre, float w, float h, bool body)[boxes.Count];
            for (int i = 0; i < boxes.Count; i++)
            {
                BoxCollider box = boxes[i];
                Vector3 scale = box.transform.Lossy;
                bounds[i] = (box.transform.position, Math.Abs(box.size.x * scale.x), Math.Abs(box.size.y * scale.y), box.GetComponent<Rigidbody>() != null);
            }
            HashSet<(Collider, Collider)> old = contacts;
            contacts = new HashSet<(Collider, Collider)>();
            var sends = new List<(Collider, Collider, string)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    if (ReferenceEquals(a.gameObject, b.gameObject) || !(bounds[i].body || bounds[j].body) || !Overlap(bounds[i], bounds[j]))
                        continue;
                    contacts.Add((a, b));
                    sends.Add((a, b, old.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter"));
                }
            }
            foreach ((Collider, Collider) p in old)
                if (!contacts.Contains(p))
                    sends.Add((p.Item1, p.Item2, "OnTriggerExit"));
            foreach ((Collider a, Collider b, string message) in sends)
            {
                SendTrigger(a, b, message);
                SendTrigger(b, a, message);
            }
        }

        private static bool Overlap((Vector3 centre, float w, float h, bool body) a, (Vector3 centre, float w, float h, bool body) b)
        {
            // Only x and y are compared, as axis-aligned boxes from position and lossy scale; z
            // and rotation are ignored, unlike Unity's 3D BoxCollider.
            return Math.Abs(a.centre.x - b.centre.x) < (a.w + b.w) / 2f && Math.Abs(a.centre.y - b.centre.y) < (a.h + b.h) / 2f;
        }

        // Sends the message to every component on to's object, with the other collider.
        private static void SendTrigger(Collider to, Collider other, string message)
        {
            foreach (Component c in to.gameObject.comps.ToArray())
                if (Live(to) && Live(other) && !c.Gone)
                    Call(c, message, other);
        }
    }
}
