// Stand-in for Unity's engine (not Unity itself): transforms and UI rects, unrotated with point anchors.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public int childCount
        {
            get { return children.Count; }
        }

        public Vector3 localScale { get; set; } = Vector3.one;

        // Where this transform's origin lies in its parent's space.
        internal virtual Vector2 origin
        {
            get { return Vector2.zero; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// Only relinks the child lists, while Unity's SetParent by default also changes local
        /// values so that the world position stays the same.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchoredPosition { get; set; }
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);

        // With point anchors the rect is sizeDelta placed around the pivot.
        internal Vector2 rectMin
        {
            get { return new Vector2(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y); }
        }

        internal override Vector2 origin
        {
            get
            {
                RectTransform rectParent = parent as RectTransform;
                if (rectParent == null)
                {
                    return anchoredPosition;
                }
                // Only anchorMin is used, so anchors are always treated as a point, while in Unity
                // differing anchorMin and anchorMax stretch the rect.
                return new Vector2(rectParent.rectMin.x + anchorMin.x * rectParent.sizeDelta.x + anchoredPosition.x,
                    rectParent.rectMin.y + anchorMin.y * rectParent.sizeDelta.y + anchoredPosition.y);
            }
        }
    }

    public class Canvas : Behaviour
    {
        /// <summary>
        /// The outermost Canvas at or above this one.
        /// </summary>
        public Canvas rootCanvas
        {
            get
            {
                Canvas root = this;
                for (Transform t = transform.parent; t != null; t = t.parent)
                {
                    Canvas canvas = t.GetComponent<Canvas>();
                    if (canvas != null)
                    {
                        root = canvas;
                    }
                }
                return root;
            }
        }
    }

    public static class RectTransformUtility
    {
        /// <summary>
        /// The corners of child's rect in root's local space.
        /// </summary>
        public static Bounds CalculateRelativeRectTransformBounds(Transform root, Transform child)
        {
            // Only the child's own rect counts here, while Unity's version also takes in the rects
            // below the child.
            RectTransform rect = (RectTransform)child;
            Vector2 a = ToLocal(root, ToWorld(rect, rect.rectMin));
            Vector2 b = ToLocal(root, ToWorld(rect, new Vector2(rect.rectMin.x + rect.sizeDelta.x, rect.rectMin.y + rect.sizeDelta.y)));
            return new Bounds
            {
                min = new Vector3(Math.Min(a.x, b.x), Math.Min(a.y, b.y), 0f),
                max = new Vector3(Math.Max(a.x, b.x), Math.Max(a.y, b.y), 0f)
            };
        }

        static Vector2 ToWorld(Transform t, Vector2 p)
        {
            for (; t != null; t = t.parent)
            {
                p = new Vector2(t.origin.x + t.localScale.x * p.x, t.origin.y + t.localScale.y * p.y);
            }
            return p;
        }

        static Vector2 ToLocal(Transform t, Vector2 p)
        {
            if (t.parent != null)
            {
                p = ToLocal(t.parent, p);
            }
            return new Vector2((p.x - t.origin.x) / t.localScale.x, (p.y - t.origin.y) / t.localScale.y);
        }
    }

    public struct Bounds
    {
        public Vector3 min { get; set; }
        public Vector3 max { get; set; }

        public Vector3 size
        {
            get { return new Vector3(max.x - min.x, max.y - min.y, max.z - min.z); }
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero
        {
            get { return new Vector2(0f, 0f); }
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 one
        {
            get { return new Vector3(1f, 1f, 1f); }
        }
    }
}
