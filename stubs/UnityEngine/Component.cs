// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour. Unity's messages (Awake, Start, Update,
// LateUpdate) are called by EngineHost; coroutines run on any MonoBehaviour,
// also one created with `new` (it then has no GameObject).
using System;
using System.Collections;

namespace UnityEngine {
    public class Component : Object {
        internal GameObject m_gameObject;

        public GameObject gameObject => m_gameObject;
        public Transform transform => m_gameObject?.transform;

        internal override string GetName() => m_gameObject is null ? m_name : m_gameObject.name;

        internal override void SetName(string value) {
            if (m_gameObject is null) m_name = value;
            else m_gameObject.name = value;
        }

        public T GetComponent<T>() => m_gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => m_gameObject.GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => m_gameObject.GetComponentInChildren<T>(includeInactive);

        /// <summary>Called on a member-wise copy made by Instantiate: it belongs to go and has not yet run.</summary>
        internal virtual void ResetEngineState(GameObject go) {
            m_gameObject = go;
            m_destroyed = false;
        }
    }

    public class Behaviour : Component {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour {
        internal bool m_awoken;
        internal bool m_started;

        internal override void ResetEngineState(GameObject go) {
            base.ResetEngineState(go);
            m_awoken = false;
            m_started = false;
        }

        /// <summary>Runs the routine at once up to its first yield; EngineHost.Frame resumes it.</summary>
        public Coroutine StartCoroutine(IEnumerator routine) {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (m_gameObject is not null && !m_gameObject.activeInHierarchy) {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return EngineHost.StartCoroutine(this, routine);
        }

        public void StopCoroutine(Coroutine routine) {
            if (routine != null) EngineHost.StopCoroutine(routine);
        }

        public static void print(object message) {
            Debug.Log(message);
        }
    }
}
