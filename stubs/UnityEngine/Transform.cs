// Stand-in for UnityEngine.Transform and RectTransform: the parent/child tree with real position, rotation
// and scale arithmetic. Transform.Find creates empty GameObjects for the parts of a path that are missing.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
    public class Transform : Component, IEnumerable {
        internal Transform m_parent;
        internal readonly List<Transform> m_children = new List<Transform>();

        public Vector3 localPosition { get; set; } = Vector3.zero;
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        internal Transform() { }

        // ---- hierarchy ----

        public Transform root {
            get {
                Transform t = this;
                while (t.m_parent is not null) t = t.m_parent;
                return t;
            }
        }

        public int childCount => m_children.Count;

        public Transform GetChild(int index) => m_children[index];

        public void SetParent(Transform parent) => SetParent(parent, true);

        public void SetParent(Transform parent, bool worldPositionStays) {
            Vector3 wp = position;
            Quaternion wr = rotation;
            Vector3 ws = lossyScale;
            if (!ReferenceEquals(parent, m_parent)) AttachTo(parent);
            if (worldPositionStays) {
                position = wp;
                rotation = wr;
                Vector3 ps = m_parent.lossyScale;
                localScale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
            }
            m_gameObject.RefreshLive();
        }

        static float Div(float a, float b) => b == 0f ? 0f : a / b;

        /// <summary>Makes this the last child of parent, keeping the local values; used by SetParent and Instantiate.</summary>
        internal void AttachTo(Transform parent) {
            Detach();
            m_parent = parent;
            parent.m_children.Add(this);
            bool inScene = parent.m_gameObject.m_inScene;
            if (inScene != m_gameObject.m_inScene) SetInScene(inScene);
        }

        void SetInScene(bool inScene) {
            m_gameObject.m_inScene = inScene;
            if (inScene)
                foreach (Component c in m_gameObject.m_components)
                    if (c is MonoBehaviour mb) EngineHost.Register(mb);
            foreach (Transform child in m_children) child.SetInScene(inScene);
        }

        internal void Detach() {
            if (m_parent is not null) {
                EngineHost.RemoveRef(m_parent.m_children, this);
                m_parent = null;
            }
            else {
                EngineHost.RemoveRoot(m_gameObject);
            }
        }

        public void SetSiblingIndex(int index) {
            List<Transform> list = m_parent.m_children;
            EngineHost.RemoveRef(list, this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }

        /// <summary>The child at that path ("a/b/c"); missing parts are created as empty GameObjects.</summary>
        public Transform Find(string n) => Find(n, true);

        /// <summary>The child at that path; where a part is missing, null or (create) new empty GameObjects.</summary>
        internal Transform Find(string n, bool create) {
            Transform t = this;
            foreach (string part in n.Split('/')) {
                if (part.Length == 0) continue;
                Transform next = t.m_children.Find(c => !c.m_gameObject.m_destroyed && c.m_gameObject.m_name == part);
                if (next is null) {
                    if (!create) return null;
                    var go = new GameObject(part, t.m_gameObject.m_inScene, false);
                    go.transform.AttachTo(t);
                    go.RefreshLive();
                    next = go.transform;
                }
                t = next;
            }
            return t;
        }

        public IEnumerator GetEnumerator() => m_children.ToArray().GetEnumerator();

        // ---- space ----

        internal Vector3 lossyScale => m_parent is null ? localScale : Vector3.Scale(m_parent.lossyScale, localScale);

        public Vector3 position {
            get => m_parent is null ? localPosition : m_parent.TransformPoint(localPosition);
            set => localPosition = m_parent is null ? value : m_parent.InverseTransformPoint(value);
        }

        public Quaternion rotation {
            get => m_parent is null ? localRotation : m_parent.rotation * localRotation;
            set => localRotation = m_parent is null ? value : Quaternion.Inverse(m_parent.rotation) * value;
        }

        public Vector3 eulerAngles => rotation.eulerAngles;

        internal Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);

        internal Vector3 InverseTransformPoint(Vector3 p) {
            Vector3 local = Quaternion.Inverse(rotation) * (p - position);
            Vector3 s = lossyScale;
            return new Vector3(Div(local.x, s.x), Div(local.y, s.y), Div(local.z, s.z));
        }

        /// <summary>Moves along the object's own axes (Unity's default, Space.Self).</summary>
        public void Translate(Vector3 translation) {
            position += rotation * translation;
        }

        public void LookAt(Transform target) {
            Vector3 dir = target.position - position;
            if (dir.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(dir, Vector3.up);
        }

        /// <summary>Copies the local placement (used by Instantiate).</summary>
        internal virtual void CopyLocalFrom(Transform src) {
            localPosition = src.localPosition;
            localRotation = src.localRotation;
            localScale = src.localScale;
        }
    }

    /// <summary>Anchors and pivot stay at the centre (nothing sets them), so the rect is sizeDelta around
    /// the pivot, and the anchored position is localPosition's x and y.</summary>
    public sealed class RectTransform : Transform {
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);

        internal RectTransform() { }

        Vector2 anchoredPosition {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }

        /// <summary>The lower left corner relative to the anchors.</summary>
        public Vector2 offsetMin {
            get => anchoredPosition - sizeDelta / 2f;
            set {
                Vector2 offset = value - offsetMin;
                sizeDelta -= offset;
                anchoredPosition += offset / 2f;
            }
        }

        /// <summary>The upper right corner relative to the anchors.</summary>
        public Vector2 offsetMax {
            get => anchoredPosition + sizeDelta / 2f;
            set {
                Vector2 offset = value - offsetMax;
                sizeDelta += offset;
                anchoredPosition += offset / 2f;
            }
        }

        /// <summary>The rectangle in local space.</summary>
        public Rect rect => new Rect(-sizeDelta.x / 2f, -sizeDelta.y / 2f, sizeDelta.x, sizeDelta.y);

        internal override void CopyLocalFrom(Transform src) {
            base.CopyLocalFrom(src);
            sizeDelta = ((RectTransform)src).sizeDelta;
        }
    }
}
