// Stand-in for Unity's GameObject: components, active flag, Find and SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool active = true;
        internal bool prefab;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            comps.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf => active;

        public bool activeInHierarchy => !destroyed && active && (transform.up == null || transform.up.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            Engine.ActiveChanged(this, was);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in comps)
                if (c is T found)
                    return found;
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = (T)Activator.CreateInstance(typeof(T), true);
            c.gameObject = this;
            comps.Add(c);
            if (!Engine.loading && !prefab && activeInHierarchy)
                Engine.Awake(c);
            return c;
        }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
                return default(T);
            foreach (Component c in comps)
                if (c is T found)
                    return found;
            foreach (Transform child in transform.children)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null)
                    return found;
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            Collect(list, includeInactive);
            return list.ToArray();
        }

        private void Collect<T>(List<T> list, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
                return;
            foreach (Component c in comps)
                if (c is T found)
                    list.Add(found);
            foreach (Transform child in transform.children)
                child.gameObject.Collect(list, includeInactive);
        }

        /// <summary>
        /// Find compares whole names, so a name holding '/' matches only an object literally called
        /// so, unlike Unity, which reads '/' as a path down the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.objects)
                if (!go.prefab && go.activeInHierarchy && go.name == name)
                    return go;
            return null;
        }

        public void SendMessage(string methodName, object arg)
        {
            foreach (Component c in comps.ToArray())
                if (!c.Gone)
                    Engine.Call(c, methodName, arg);
        }
    }
}
