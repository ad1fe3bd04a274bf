// Stand-in for Unity's Transform in 2D: local position, z angle and scale, parent and children;
// world values go through the parents' z rotation and scale.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Vector3 lp;
        internal float la;
        internal Vector3 ls = Vector3.one;
        internal Transform up;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition
        {
            get => lp;
            set => lp = value;
        }

        public Vector3 localScale
        {
            get => ls;
            set => ls = value;
        }

        public Vector3 position
        {
            get => up == null ? lp : up.ToWorld(lp);
            set => lp = up == null ? value : up.ToLocal(value);
        }

        public Vector3 eulerAngles
        {
            get => new Vector3(0f, 0f, Quaternion.Norm(Angle));
            // Only z is used and the x and y of the set value are dropped, unlike Unity, which
            // applies all three.
            set => la = value.z - (up == null ? 0f : up.Angle);
        }

        public Quaternion rotation
        {
            get => Quaternion.Euler(0f, 0f, Angle);
            set => eulerAngles = value.eulerAngles;
        }

        // Setting the parent keeps the world position; local angle and scale stay as they are.
        public Transform parent
        {
            get => up;
            set
            {
                // Only the world position is restored after the reparent, unlike Unity, whose
                // parent setter also keeps world rotation and scale.
                Vector3 world = position;
                bool was = gameObject.activeInHierarchy;
                up?.children.Remove(this);
                up = value;
                value?.children.Add(this);
                position = world;
                if (value != null && value.gameObject.prefab && !gameObject.prefab)
                    Engine.MakePrefab(gameObject);
                else
                    Engine.ActiveChanged(gameObject, was);
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        internal float Angle => la + (up == null ? 0f : up.Angle);

        internal Vector3 Lossy => up == null ? ls : Scale(ls, up.Lossy);

        private Vector3 ToWorld(Vector3 p)
        {
            p = Rotate(Scale(p, ls), la) + lp;
            return up == null ? p : up.ToWorld(p);
        }

        private Vector3 ToLocal(Vector3 p)
        {
            if (up != null)
                p = up.ToLocal(p);
            p = Rotate(p - lp, -la);
            return new Vector3(Div(p.x, ls.x), Div(p.y, ls.y), Div(p.z, ls.z));
        }

        private static float Div(float a, float b) => b == 0f ? 0f : a / b;

        private static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);

        private static Vector3 Rotate(Vector3 p, float degrees)
        {
            double r = degrees * Math.PI / 180.0, c = Math.Cos(r), s = Math.Sin(r);
            return new Vector3((float)(p.x * c - p.y * s), (float)(p.x * s + p.y * c), p.z);
        }
    }
}
