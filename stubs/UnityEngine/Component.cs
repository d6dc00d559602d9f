// Stand-in for the Unity engine's Component, Behaviour and MonoBehaviour; the engine's calls of
// Awake, Start, Update, the application events and OnDestroy come from Frames.
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return gameObject.GetComponentsInChildren<T>(includeInactive);
        }

        internal override void DestroyNow()
        {
            if (destroyed)
            {
                return;
            }
            gameObject.components.Remove(this);
            base.DestroyNow();
        }
    }

    /// <summary>
    /// Has no enabled flag in this stub, unlike Unity's Behaviour, which has enabled and
    /// isActiveAndEnabled.
    /// </summary>
    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        /// <summary>
        /// Runs the routine up to its first yield at once, then on later frames.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine(this, routine);
            Frames.Step(c);
            if (!c.done)
            {
                Frames.coroutines.Add(c);
            }
            return c;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in Frames.coroutines)
            {
                if (c.owner == this && c.routine == routine)
                {
                    c.done = true;
                }
            }
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Frames.coroutines)
            {
                if (c.owner == this)
                {
                    c.done = true;
                }
            }
        }

        internal override void DestroyNow()
        {
            if (destroyed)
            {
                return;
            }
            StopAllCoroutines();
            if (awoken)
            {
                Frames.Call(this, "OnDestroy");
            }
            base.DestroyNow();
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal bool done;
        internal float resumeTime;
        internal int resumeFrame;
        internal Coroutine waitFor;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
