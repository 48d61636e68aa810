// Stand-in for UnityEngine.GameObject. Scenes and prefabs are not shipped, so GameObject.Find creates an
// empty root object where none of that name exists, and GetComponent<T> attaches a T where there is none.
// Every GameObject's transform is a RectTransform.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public sealed class GameObject : Object {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true;
        /// <summary>False for assets (a prefab from Resources.Load and its children): not part of the scene.</summary>
        internal bool m_inScene;
        internal bool m_dontDestroyOnLoad;
        /// <summary>Whether the object is active in the scene, as last brought in line by RefreshLive.</summary>
        internal bool m_live;
        readonly RectTransform m_transform;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true, true) { }

        /// <summary>An object in the scene (a root when addAsRoot) or, with inScene false, an asset.</summary>
        internal GameObject(string name, bool inScene, bool addAsRoot) {
            m_name = name ?? "";
            m_inScene = inScene;
            m_transform = new RectTransform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
            if (inScene && addAsRoot) {
                EngineHost.AddRoot(this);
                m_live = true;
            }
        }

        public Transform transform => m_transform;
        public GameObject gameObject => this;

        public bool activeSelf => m_activeSelf;

        public bool activeInHierarchy {
            get {
                for (Transform t = m_transform; t is not null; t = t.m_parent)
                    if (!t.m_gameObject.m_activeSelf) return false;
                return true;
            }
        }

        public void SetActive(bool value) {
            if (m_activeSelf == value) return;
            m_activeSelf = value;
            RefreshLive();
        }

        /// <summary>
        /// Brings the lifecycle in line with the active state for this object and its children: an object
        /// that becomes active in the scene runs Awake (once) on its behaviours; on one that becomes
        /// inactive, its behaviours' coroutines stop, as in Unity.
        /// </summary>
        internal void RefreshLive() {
            bool live = m_inScene && !m_destroyed && activeInHierarchy;
            if (live != m_live) {
                m_live = live;
                foreach (Component c in m_components.ToArray()) {
                    if (!(c is MonoBehaviour mb) || mb.m_destroyed) continue;
                    if (live) EngineHost.Activate(mb);
                    else EngineHost.StopAllCoroutines(mb);
                }
            }
            foreach (Transform child in m_transform.m_children.ToArray()) child.m_gameObject.RefreshLive();
        }

        // ---- components ----

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        internal Component AddComponent(Type componentType) {
            foreach (object a in componentType.GetCustomAttributes(typeof(RequireComponent), true)) {
                Type req = ((RequireComponent)a).m_Type0;
                if (GetExisting(req) is null) AddComponent(req);
            }
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.m_gameObject = this;
            m_components.Add(c);
            if (c is MonoBehaviour mb && m_inScene) {
                EngineHost.Register(mb);
                if (m_live) EngineHost.Activate(mb);
            }
            return c;
        }

        internal Component GetExisting(Type type) {
            foreach (Component c in m_components)
                if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        internal static bool CanAttach(Type type) =>
            !type.IsAbstract && !type.IsInterface && typeof(Component).IsAssignableFrom(type) &&
            !typeof(Transform).IsAssignableFrom(type);

        /// <summary>The component of that type (or a subclass); a new one is attached where there is none.</summary>
        internal Component GetComponent(Type type) {
            Component c = GetExisting(type);
            if (c is not null) return c;
            return CanAttach(type) ? AddComponent(type) : null;
        }

        public T GetComponent<T>() {
            object c = GetComponent(typeof(T));
            return c is null ? default : (T)c;
        }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);

        /// <summary>The first T on this object or a child (depth first); attaches one here where there is none.</summary>
        public T GetComponentInChildren<T>(bool includeInactive) {
            Component c = FindInChildren(typeof(T), includeInactive);
            if (c is not null) return (T)(object)c;
            return CanAttach(typeof(T)) ? (T)(object)AddComponent(typeof(T)) : default;
        }

        internal Component FindInChildren(Type type, bool includeInactive) {
            if (!includeInactive && !activeInHierarchy) return null;
            Component c = GetExisting(type);
            if (c is not null) return c;
            foreach (Transform child in m_transform.m_children) {
                c = child.m_gameObject.FindInChildren(type, includeInactive);
                if (c is not null) return c;
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

        public T[] GetComponentsInChildren<T>(bool includeInactive) {
            var list = new List<T>();
            CollectInChildren(typeof(T), includeInactive, list);
            return list.ToArray();
        }

        void CollectInChildren<T>(Type type, bool includeInactive, List<T> list) {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (Component c in m_components)
                if (!c.m_destroyed && type.IsInstanceOfType(c)) list.Add((T)(object)c);
            foreach (Transform child in m_transform.m_children)
                child.m_gameObject.CollectInChildren(type, includeInactive, list);
        }

        public T[] GetComponents<T>() {
            var list = new List<T>();
            foreach (Component c in m_components)
                if (!c.m_destroyed && c is T t) list.Add(t);
            return list.ToArray();
        }

        // ---- finding ----

        /// <summary>
        /// The active object of that name anywhere in the scene; a path with '/' is followed from there
        /// down the children. Where nothing matches, the missing parts are created as empty objects, the
        /// first of them at the scene's root.
        /// </summary>
        public static GameObject Find(string name) {
            string path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            string rest = slash < 0 ? null : path.Substring(slash + 1);
            foreach (GameObject root in EngineHost.Roots()) {
                GameObject found = FindActive(root, first, rest);
                if (found is not null) return found;
            }
            GameObject start = null;
            if (rest != null)
                foreach (GameObject root in EngineHost.Roots()) {
                    start = FindActive(root, first, null);
                    if (start is not null) break;
                }
            start = start ?? new GameObject(first);
            return rest == null ? start : start.transform.Find(rest).gameObject;
        }

        static GameObject FindActive(GameObject go, string first, string rest) {
            if (!go.m_activeSelf || go.m_destroyed) return null;
            if (go.m_name == first) {
                if (rest == null) return go;
                Transform t = go.m_transform.Find(rest, false);
                if (t is not null && t.m_gameObject.activeInHierarchy) return t.m_gameObject;
            }
            foreach (Transform child in go.m_transform.m_children) {
                GameObject found = FindActive(child.m_gameObject, first, rest);
                if (found is not null) return found;
            }
            return null;
        }
    }
}
