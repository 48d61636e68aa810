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

        public Transform GetChild(int index) {
            if (index < 0 || index >= m_children.Count)
                throw new ArgumentOutOfRangeException(nameof(index), "Transform child out of bounds");
            return m_children[index];
        }

        public void SetParent(Transform parent) => SetParent(parent, true);

        public void SetParent(Transform parent, bool worldPositionStays) {
            Vector3 wp = position;
            Quaternion wr = rotation;
            Vector3 ws = lossyScale;
            if (parent is null) {
                Detach();
                if (m_gameObject.m_inScene) EngineHost.AddRoot(m_gameObject);
            }
            else if (!ReferenceEquals(parent, m_parent)) {
                AttachTo(parent);
            }
            if (worldPositionStays) {
                position = wp;
                rotation = wr;
                Vector3 ps = m_parent is null ? Vector3.one : m_parent.lossyScale;
                localScale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
            }
            m_gameObject.RefreshLive();
        }

        static float Div(float a, float b) => b == 0f ? 0f : a / b;

        /// <summary>Makes this the last child of parent, keeping the local values; used by SetParent and Instantiate.</summary>
        internal void AttachTo(Transform parent) {
            for (Transform t = parent; t is not null; t = t.m_parent)
                if (ReferenceEquals(t, this)) throw new InvalidOperationException("Cannot parent a transform to its own child.");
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
            if (m_parent is null) {
                EngineHost.SetRootIndex(m_gameObject, index);
                return;
            }
            List<Transform> list = m_parent.m_children;
            EngineHost.RemoveRef(list, this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }

        /// <summary>The child at that path ("a/b/c"); missing parts are created as empty GameObjects.</summary>
        public Transform Find(string n) {
            Transform t = this;
            foreach (string part in n.Split('/')) {
                if (part.Length == 0) continue;
                Transform next = t.FindChild(part);
                if (next is null) {
                    var go = new GameObject(part, t.m_gameObject.m_inScene, false);
                    go.transform.AttachTo(t);
                    go.RefreshLive();
                    next = go.transform;
                }
                t = next;
            }
            return t;
        }

        /// <summary>The child at that path, or null where a part is missing (nothing is created).</summary>
        internal Transform FindExisting(string n) {
            Transform t = this;
            foreach (string part in n.Split('/')) {
                if (part.Length == 0) continue;
                t = t.FindChild(part);
                if (t is null) return null;
            }
            return t;
        }

        Transform FindChild(string childName) {
            foreach (Transform c in m_children)
                if (!c.m_gameObject.m_destroyed && c.m_gameObject.m_name == childName) return c;
            return null;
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

        public void LookAt(Transform target) => LookAt(target.position);

        public void LookAt(Vector3 worldPosition) {
            Vector3 dir = worldPosition - position;
            if (dir.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(dir, Vector3.up);
        }

        /// <summary>Copies the local placement (used by Instantiate).</summary>
        internal virtual void CopyLocalFrom(Transform src) {
            localPosition = src.localPosition;
            localRotation = src.localRotation;
            localScale = src.localScale;
        }
    }

    public sealed class RectTransform : Transform {
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);

        internal RectTransform() { }

        /// <summary>The pivot's position relative to the anchors; kept as localPosition's x and y.</summary>
        public Vector2 anchoredPosition {
            get => new Vector2(localPosition.x, localPosition.y);
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }

        /// <summary>The lower left corner relative to the lower left anchor.</summary>
        public Vector2 offsetMin {
            get => anchoredPosition - Vector2.Scale(sizeDelta, pivot);
            set {
                Vector2 offset = value - offsetMin;
                sizeDelta -= offset;
                anchoredPosition += Vector2.Scale(offset, Vector2.one - pivot);
            }
        }

        /// <summary>The upper right corner relative to the upper right anchor.</summary>
        public Vector2 offsetMax {
            get => anchoredPosition + Vector2.Scale(sizeDelta, Vector2.one - pivot);
            set {
                Vector2 offset = value - offsetMax;
                sizeDelta += offset;
                anchoredPosition += Vector2.Scale(offset, pivot);
            }
        }

        /// <summary>The rectangle in local space: the anchors' span of the parent's rect plus sizeDelta.</summary>
        public Rect rect {
            get {
                Vector2 parentSize = m_parent is RectTransform p ? p.rect.size
                    : new Vector2(Screen.width, Screen.height);
                Vector2 size = sizeDelta + Vector2.Scale(anchorMax - anchorMin, parentSize);
                return new Rect(-pivot.x * size.x, -pivot.y * size.y, size.x, size.y);
            }
        }

        internal override void CopyLocalFrom(Transform src) {
            base.CopyLocalFrom(src);
            if (src is RectTransform r) {
                anchorMin = r.anchorMin;
                anchorMax = r.anchorMax;
                pivot = r.pivot;
                sizeDelta = r.sizeDelta;
            }
        }
    }
}
