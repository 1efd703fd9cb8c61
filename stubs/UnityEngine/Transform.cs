/*
 * Stand-in for Unity's Transform: the parent/children hierarchy, local and world position and scale
 * (world = parent world + parent scale * local; no rotation maths, Euler angles are only kept), lookup of
 * children by name or path, and foreach over the children.
 */
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> m_children = new List<Transform>();
        Transform m_parent;
        Vector3 m_localPosition = Vector3.zero;
        Vector3 m_localScale = Vector3.one;
        Vector3 m_localEulerAngles = Vector3.zero;

        #region Hierarchy
        /// <summary>Setting the parent keeps the world position and scale, as Unity does.</summary>
        public Transform parent
        {
            get { return m_parent; }
            set { SetParent(value, true); }
        }

        public Transform root { get { return m_parent == null ? this : m_parent.root; } }
        public int childCount { get { return m_children.Count; } }

        public void SetParent(Transform parent) { SetParent(parent, true); }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parent == m_parent) return;
            Vector3 pos = position, scale = lossyScale;
            bool was = gameObject.activeInHierarchy;
            if (m_parent != null) m_parent.m_children.Remove(this);
            m_parent = parent;
            if (parent != null) parent.m_children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                Vector3 ps = parent == null ? Vector3.one : parent.lossyScale;
                m_localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            bool now = gameObject.activeInHierarchy;
            if (gameObject.m_live && was != now)
            {
                if (now) Engine.Activate(gameObject);
                else Engine.Deactivate(gameObject);
            }
        }

        public Transform GetChild(int index) { return m_children[index]; }

        /// <summary>A direct child by name, or a path "a/b" of children; inactive children count.</summary>
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.m_children)
                    if (c.name == part) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        public Transform FindChild(string name) { return Find(name); }

        public bool IsChildOf(Transform parent)
        {
            for (Transform t = this; t != null; t = t.m_parent)
                if (t == parent) return true;
            return false;
        }

        public IEnumerator GetEnumerator() { return m_children.ToArray().GetEnumerator(); }
        #endregion

        #region Position, scale and angles
        public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }
        public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }
        public Vector3 localEulerAngles { get { return m_localEulerAngles; } set { m_localEulerAngles = value; } }

        public Vector3 position
        {
            get { return m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
            set { m_localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
        }

        public Vector3 lossyScale
        {
            get { return m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale); }
        }

        public Vector3 eulerAngles
        {
            // Angles are added to the parent's component by component here; Unity composes
            // rotations as quaternions.
            get { return m_parent == null ? m_localEulerAngles : m_parent.eulerAngles + m_localEulerAngles; }
            set { m_localEulerAngles = m_parent == null ? value : value - m_parent.eulerAngles; }
        }

        public void Rotate(Vector3 eulerAngles) { m_localEulerAngles += eulerAngles; }
        public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }

        /// <summary>
        /// Rotation is ignored here: the point is only scaled by lossyScale and offset by position,
        /// where Unity also rotates it, and lossyScale is a plain product of local scales.
        /// </summary>
        public Vector3 TransformPoint(Vector3 p) { return position + Vector3.Scale(lossyScale, p); }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 d = p - position, s = lossyScale;
            return new Vector3(Div(d.x, s.x), Div(d.y, s.y), Div(d.z, s.z));
        }

        static float Div(float a, float b) { return b == 0f ? 0f : a / b; }
        #endregion
    }
}
