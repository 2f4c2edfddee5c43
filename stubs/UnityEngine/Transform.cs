// Stand-in for Unity's Transform and RectTransform: parent and child order, local and world
// position and scale composed through the parents (rotation does not move children).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPositionValue;
        internal Vector3 localScaleValue = Vector3.one;
        internal Vector3 localEuler;

        public Vector3 localPosition { get { return localPositionValue; } set { localPositionValue = value; } }
        public Vector3 localScale { get { return localScaleValue; } set { localScaleValue = value; } }
        public Vector3 localEulerAngles { get { return localEuler; } set { localEuler = value; } }
        public int childCount { get { return children.Count; } }

        public Vector3 lossyScale
        {
            get { return parentT is null ? localScaleValue : Mul(parentT.lossyScale, localScaleValue); }
        }

        public Vector3 position
        {
            get { return parentT is null ? localPositionValue : Add(parentT.position, Mul(parentT.lossyScale, localPositionValue), 1); }
            set { localPositionValue = parentT is null ? value : Div(Add(value, parentT.position, -1), parentT.lossyScale); }
        }

        public Vector3 eulerAngles
        {
            get { return parentT is null ? localEuler : Add(parentT.eulerAngles, localEuler, 1); }
            set { localEuler = parentT is null ? value : Add(value, parentT.eulerAngles, -1); }
        }

        public Transform parent { get { return parentT; } set { SetParent(value); } }

        public void SetParent(Transform parent)
        {
            Vector3 worldPosition = position, worldScale = lossyScale, worldEuler = eulerAngles;
            bool was = go.activeInHierarchy;
            if (!(parentT is null)) parentT.children.Remove(this);
            parentT = parent;
            if (!(parent is null)) parent.children.Add(this);
            position = worldPosition;
            localScaleValue = parent is null ? worldScale : Div(worldScale, parent.lossyScale);
            eulerAngles = worldEuler;
            Engine.ActiveChanged(go, was);
        }

        /// <summary>
        /// An index out of range throws List's ArgumentOutOfRangeException here, whereas Unity
        /// throws a UnityException.
        /// </summary>
        public Transform GetChild(int index) { return children[index]; }

        public void SetAsLastSibling()
        {
            // A root transform keeps its place here, whereas in Unity it moves to the end of the
            // scene's root objects.
            if (parentT is null) return;
            parentT.children.Remove(this);
            parentT.children.Add(this);
        }

        internal static Vector3 Add(Vector3 a, Vector3 b, float sign) { return new Vector3(a.x + sign * b.x, a.y + sign * b.y, a.z + sign * b.z); }
        internal static Vector3 Mul(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

        // A zero scale on an axis leaves that axis as it is, since it cannot be divided out.
        static Vector3 Div(Vector3 a, Vector3 b)
        {
            return new Vector3(b.x == 0 ? a.x : a.x / b.x, b.y == 0 ? a.y : a.y / b.y, b.z == 0 ? a.z : a.z / b.z);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
    }
}
