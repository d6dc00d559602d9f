// Stand-in for the Unity engine's Transform and RectTransform: the hierarchy, sibling order and the
// local pose. Every GameObject here carries a RectTransform, as UI objects do in Unity.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        public Transform parent
        {
            get { return _parent; }
            set { SetParent(value); }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// Moves this object to the end of the new parent's children; an object that becomes active
        /// in the hierarchy is woken.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            bool was = gameObject.activeInHierarchy;
            Detach();
            _parent = newParent;
            if (newParent == null)
            {
                Frames.roots.Add(gameObject);
            }
            else
            {
                newParent.children.Add(this);
            }
            if (!was && gameObject.activeInHierarchy)
            {
                Frames.Awaken(gameObject);
            }
        }

        public void SetSiblingIndex(int index)
        {
            if (_parent == null)
            {
                return;
            }
            List<Transform> siblings = _parent.children;
            siblings.Remove(this);
            siblings.Insert(System.Math.Max(0, System.Math.Min(index, siblings.Count)), this);
        }

        internal void Detach()
        {
            if (_parent != null)
            {
                _parent.children.Remove(this);
                _parent = null;
            }
            else
            {
                Frames.roots.Remove(gameObject);
            }
        }

        internal override void DestroyNow()
        {
            destroyed = true;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin = Vector2.one * 0.5f;
        public Vector2 anchorMax = Vector2.one * 0.5f;
        public Vector2 pivot = Vector2.one * 0.5f;
        public Vector2 sizeDelta = new Vector2(100, 100);
    }
}
