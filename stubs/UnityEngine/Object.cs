// Stand-in for Unity's Object: name, Instantiate (copying a hierarchy), Destroy, and the
// "destroyed equals null" comparison.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        internal virtual bool Gone => destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.Gone;
            bool bNull = ReferenceEquals(b, null) || b.Gone;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => ReferenceEquals(this, other) || (other == null && Gone);

        public override int GetHashCode() => base.GetHashCode();

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var pairs = new List<Component[]>();
            // The original is cast to GameObject, so passing a component throws
            // InvalidCastException here, unlike Unity, which copies the component's whole
            // GameObject and returns the copied component.
            GameObject copy = CopyTree((GameObject)original, null, map, pairs);
            foreach (Component[] p in pairs)
            {
                bool script = p[0].GetType().Assembly != typeof(Object).Assembly;
                CopyFields(p[0], p[1], !script, map);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.WakeTree(copy);
            return copy;
        }

        // The active scene objects' components of that type, in creation order.
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var list = new List<T>();
            foreach (GameObject go in Engine.objects)
                if (!go.prefab && go.activeInHierarchy)
                    foreach (Component c in go.comps)
                        if (c is T found)
                            list.Add(found);
            return list.ToArray();
        }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject go && !go.destroyed)
            {
                go.transform.up?.children.Remove(go.transform);
                Engine.Drop(c => Engine.Under(c.gameObject, go));
                Engine.Remove(go);
            }
            else if (obj is Component c && !c.destroyed && c.gameObject != null)
            {
                // The component is marked destroyed and removed at once, so it compares equal to
                // null straight after the call, unlike Unity, which delays destruction until after
                // the current Update loop.
                c.destroyed = true;
                c.gameObject.comps.Remove(c);
                Engine.Drop(x => ReferenceEquals(x, c));
            }
        }

        private static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component[]> pairs)
        {
            var go = new GameObject(src.name);
            go.active = src.active;
            Transform s = src.transform, t = go.transform;
            t.lp = s.lp;
            t.la = s.la;
            t.ls = s.ls;
            if (parent != null)
            {
                t.up = parent;
                parent.children.Add(t);
            }
            map[src] = go;
            map[s] = t;
            foreach (Component c in src.comps)
            {
                if (c is Transform)
                    continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.gameObject = go;
                go.comps.Add(n);
                map[c] = n;
                pairs.Add(new[] { c, n });
            }
            foreach (Transform child in s.children)
                CopyTree(child.gameObject, t, map, pairs);
            return go;
        }

        // all: an engine component, every field copied; otherwise a game script's serialized fields.
        private static void CopyFields(object src, object dst, bool all, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != null && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly;
                    if ((all || serialized) && TryCopy(f.GetValue(src), all, map, out object value))
                        f.SetValue(dst, value);
                }
            }
        }

        private static bool TryCopy(object value, bool all, Dictionary<Object, Object> map, out object copy)
        {
            copy = value;
            if (value == null || value is string || value.GetType().IsValueType)
                return true;
            if (value is Object o)
            {
                copy = map.TryGetValue(o, out Object mapped) ? mapped : o;
                return true;
            }
            if (value is Array a)
            {
                var b = (Array)a.Clone();
                if (a.Rank == 1)
                    for (int i = 0; i < a.Length; i++)
                        b.SetValue(TryCopy(a.GetValue(i), all, map, out object e) ? e : null, i);
                copy = b;
                return true;
            }
            Type type = value.GetType();
            if (type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly)
            {
                copy = Activator.CreateInstance(type, true);
                CopyFields(value, copy, false, map);
                return true;
            }
            return all;
        }
    }
}
