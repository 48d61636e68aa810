// Stand-in only (no such class in Unity): the frame loop that the Unity player runs, for the host (example/)
// and the tests. It keeps the scene's root objects, starts behaviours, runs Update, coroutines, LateUpdate and
// the end-of-frame destroys and scene loads, and records the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    public static class EngineHost {
        /// <summary>Every Debug.Log / LogError ("Error: ...") / LogException ("Exception: ...") line,
        /// in order.</summary>
        public static List<string> Log { get; } = new List<string>();

        /// <summary>Called at the end of the frame in which SceneManager.LoadScene asked for a scene, after
        /// the old scene's root objects (save those marked DontDestroyOnLoad) are destroyed. The host builds
        /// the new scene's root objects.</summary>
        public static Action<string> SceneLoadRequested;

        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        internal enum Wait { NextFrame, EndOfFrame, Seconds, Until, Coroutine }

        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly HashSet<MonoBehaviour> registered = new HashSet<MonoBehaviour>(ReferenceEqualityComparer.Instance);
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> pendingDestroys = new List<Object>();
        static string pendingScene;
        static readonly List<AsyncOperation> pendingSceneOps = new List<AsyncOperation>();
        static bool inFrame;
        static bool inEndOfFrame;

        /// <summary>The frame in which input set now is seen: this one during a frame, else the next.</summary>
        internal static int InputFrame => inFrame ? Time.frameCount : Time.frameCount + 1;

        // ---- the frame ----

        /// <summary>
        /// One frame: time advances by Time.deltaTime; Start runs for behaviours that have not started; then
        /// Update of every enabled behaviour on an active object; the coroutines that are due; LateUpdate;
        /// coroutines waiting for the end of the frame; the destroys that are due; a requested scene load.
        /// </summary>
        public static void Frame() {
            inFrame = true;
            try {
                Time.Advance();
                RunStarts();
                foreach (MonoBehaviour mb in behaviours.ToArray())
                    if (Runs(mb)) Send(mb, "Update");
                foreach (Coroutine c in coroutines.ToArray())
                    if (!c.done && IsDue(c)) Step(c);
                foreach (MonoBehaviour mb in behaviours.ToArray())
                    if (Runs(mb)) Send(mb, "LateUpdate");
                inEndOfFrame = true;
                foreach (Coroutine c in coroutines.ToArray())
                    if (!c.done && c.wait == Wait.EndOfFrame && c.readyFrame <= Time.frameCount) Step(c);
                RunDestroys();
                if (pendingScene != null) LoadPendingScene();
            }
            finally {
                inFrame = false;
                inEndOfFrame = false;
            }
        }

        public static void Frames(int n) {
            for (int i = 0; i < n; i++) Frame();
        }

        /// <summary>Destroys every scene object and clears coroutines, pending destroys and scene loads,
        /// PlayerPrefs, Input, Time, the resource cache, Application's reachability and platform (and the files under
        /// Application.persistentDataPath) and the log.</summary>
        public static void Reset() {
            foreach (GameObject go in roots.ToArray()) DestroyNow(go);
            roots.Clear();
            behaviours.Clear();
            registered.Clear();
            coroutines.Clear();
            pendingDestroys.Clear();
            pendingScene = null;
            pendingSceneOps.Clear();
            inFrame = false;
            inEndOfFrame = false;
            QuitRequested = false;
            PlayerPrefs.DeleteAll();
            Input.Reset();
            Time.Reset();
            Resources.ClearCache();
            Application.Reset();
            Log.Clear();
        }

        static bool Runs(MonoBehaviour mb) =>
            !mb.m_destroyed && mb.m_started && mb.enabled && mb.m_gameObject.m_live;

        static void RunStarts() {
            bool any = true;
            while (any) {
                any = false;
                foreach (MonoBehaviour mb in behaviours.ToArray()) {
                    if (mb.m_destroyed || mb.m_started || !mb.m_awoken || !mb.enabled || !mb.m_gameObject.m_live)
                        continue;
                    mb.m_started = true;
                    any = true;
                    Send(mb, "Start");
                }
            }
        }

        // ---- scene ----

        internal static void AddRoot(GameObject go) {
            if (roots.FindIndex(r => ReferenceEquals(r, go)) < 0) roots.Add(go);
        }

        internal static void RemoveRoot(GameObject go) => RemoveRef(roots, go);

        /// <summary>List.Remove by reference: Unity's Equals makes any two destroyed objects equal.</summary>
        internal static bool RemoveRef<T>(List<T> list, T item) where T : class {
            int i = list.FindIndex(x => ReferenceEquals(x, item));
            if (i < 0) return false;
            list.RemoveAt(i);
            return true;
        }

        internal static GameObject[] Roots() => roots.ToArray();

        internal static void RequestSceneLoad(string sceneName, AsyncOperation op) {
            pendingScene = sceneName;
            if (op != null) pendingSceneOps.Add(op);
        }

        static void LoadPendingScene() {
            string sceneName = pendingScene;
            pendingScene = null;
            foreach (GameObject go in roots.ToArray())
                if (!go.m_dontDestroyOnLoad) DestroyNow(go);
            SceneLoadRequested?.Invoke(sceneName);
            foreach (AsyncOperation op in pendingSceneOps) op.m_done = true;
            pendingSceneOps.Clear();
        }

        // ---- behaviours ----

        internal static void Register(MonoBehaviour mb) {
            if (registered.Add(mb)) behaviours.Add(mb);
        }

        /// <summary>The behaviour's object has become active in the scene (or it was added to one): Awake, once.</summary>
        internal static void Activate(MonoBehaviour mb) {
            if (mb.m_awoken) return;
            mb.m_awoken = true;
            Send(mb, "Awake");
        }

        static readonly Dictionary<(Type, string), MethodInfo> messageCache = new Dictionary<(Type, string), MethodInfo>();

        static MethodInfo FindMessage(Type type, string message) {
            if (messageCache.TryGetValue((type, message), out MethodInfo method)) return method;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
                method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic |
                                              BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null) break;
            }
            messageCache[(type, message)] = method;
            return method;
        }

        /// <summary>Calls a Unity message if the behaviour's class has it. An exception is logged (as Unity
        /// does) and the frame goes on.</summary>
        static void Send(MonoBehaviour mb, string message) {
            MethodInfo method = FindMessage(mb.GetType(), message);
            if (method == null) return;
            try {
                method.Invoke(mb, null);
            }
            catch (TargetInvocationException e) {
                Debug.LogException(e.InnerException ?? e);
            }
        }

        // ---- destroying ----

        internal static void ScheduleDestroy(Object obj) => pendingDestroys.Add(obj);

        static void RunDestroys() {
            Object[] due = pendingDestroys.ToArray();
            pendingDestroys.Clear();
            foreach (Object o in due)
                if (!o.m_destroyed) DestroyNow(o);
        }

        internal static void DestroyNow(Object obj) {
            if (obj is GameObject go) {
                DestroyTree(go);
                go.transform.Detach();
            }
            else if (obj is Transform) {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            }
            else if (obj is Component c) {
                DestroyComponent(c);
                if (c.m_gameObject is not null) RemoveRef(c.m_gameObject.m_components, c);
            }
            else {
                obj.m_destroyed = true;
            }
        }

        static void DestroyTree(GameObject go) {
            if (go.m_destroyed) return;
            foreach (Component c in go.m_components.ToArray()) DestroyComponent(c);
            foreach (Transform child in go.transform.m_children.ToArray()) DestroyTree(child.m_gameObject);
            go.m_destroyed = true;
            go.m_live = false;
        }

        static void DestroyComponent(Component c) {
            if (c.m_destroyed) return;
            if (c is MonoBehaviour mb) {
                StopAllCoroutines(mb);
                if (registered.Remove(mb)) RemoveRef(behaviours, mb);
            }
            c.m_destroyed = true;
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutine(Coroutine c) {
            c.done = true;
            coroutines.Remove(c);
        }

        internal static void StopAllCoroutines(MonoBehaviour owner) {
            foreach (Coroutine c in coroutines.ToArray())
                if (ReferenceEquals(c.owner, owner)) StopCoroutine(c);
        }

        static bool IsDue(Coroutine c) {
            if (c.readyFrame > Time.frameCount) return false;
            switch (c.wait) {
                case Wait.NextFrame: return true;
                case Wait.Seconds: return Time.time >= c.readyTime;
                case Wait.Until:
                    if (c.waitingOn is CustomYieldInstruction cy) return !cy.keepWaiting;
                    return ((AsyncOperation)c.waitingOn).isDone;
                default: return false;
            }
        }

        /// <summary>Runs the coroutine up to its next yield and decides what it waits for.</summary>
        static void Step(Coroutine c) {
            if (c.done) return;
            bool more;
            try {
                more = c.routine.MoveNext();
            }
            catch (Exception e) {
                Debug.LogException(e);
                more = false;
            }
            if (c.done) return;  // stopped from inside its own step
            if (!more) {
                Finish(c);
                return;
            }
            object yielded = c.routine.Current;
            c.waitingOn = yielded;
            c.readyFrame = Time.frameCount + 1;
            switch (yielded) {
                case WaitForEndOfFrame _:
                    c.wait = Wait.EndOfFrame;
                    c.readyFrame = inFrame && !inEndOfFrame ? Time.frameCount : Time.frameCount + 1;
                    break;
                case WaitForSeconds w:
                    c.wait = Wait.Seconds;
                    c.readyTime = Time.time + w.seconds;
                    break;
                case CustomYieldInstruction _:
                case AsyncOperation _:
                    c.wait = Wait.Until;
                    break;
                case Coroutine child:
                    WaitFor(c, child);
                    break;
                default:
                    c.wait = Wait.NextFrame;
                    break;
            }
        }

        static void WaitFor(Coroutine c, Coroutine child) {
            if (child.done) {
                c.wait = Wait.NextFrame;
                return;
            }
            c.wait = Wait.Coroutine;
            child.waiters.Add(c);
        }

        static void Finish(Coroutine c) {
            c.done = true;
            coroutines.Remove(c);
            foreach (Coroutine w in c.waiters.ToArray())
                if (!w.done && w.wait == Wait.Coroutine) Step(w);
            c.waiters.Clear();
        }
    }
}
