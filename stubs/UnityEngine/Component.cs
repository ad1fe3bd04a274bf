// Stand-in for Unity's Component, Behaviour and MonoBehaviour (coroutines), with the yield
// instructions WaitForSeconds and Coroutine.
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        internal override bool Gone => destroyed || ReferenceEquals(gameObject, null) || gameObject.destroyed;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        public T[] GetComponentsInChildren<T>(bool includeInactive) => gameObject.GetComponentsInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (Gone || gameObject.prefab || !gameObject.activeInHierarchy)
                return null;
            var co = new Coroutine { owner = this, routine = routine };
            Engine.routines.Add(co);
            Engine.Step(co);
            return co;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine co in Engine.routines)
                if (ReferenceEquals(co.owner, this) && ReferenceEquals(co.routine, routine))
                    co.done = true;
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        /// <summary>
        /// The wait is measured against Engine.Now, frames over 60, so it ignores Time.timeScale,
        /// which scales Unity's WaitForSeconds.
        /// </summary>
        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal long readyFrame;
        internal double readyTime;
        internal bool done;
    }
}
