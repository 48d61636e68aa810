// Stand-in for UnityEngine.Object: the base of every engine object. A destroyed object compares equal to
// null (==, != and the bool conversion), as in Unity. Instantiate copies an object tree; Destroy takes
// effect at the end of the frame (EngineHost.Frame), DestroyImmediate at once.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        internal string m_name = "";
        internal bool m_destroyed;

        public string name {
            get => GetName();
            set => SetName(value);
        }

        internal virtual string GetName() => m_name;
        internal virtual void SetName(string value) { m_name = value; }

        static bool IsNull(Object o) => o is null || o.m_destroyed;

        public static bool operator ==(Object x, Object y) {
            bool xn = IsNull(x), yn = IsNull(y);
            if (xn || yn) return xn && yn;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) => !(x == y);

        public static implicit operator bool(Object o) => !IsNull(o);

        public override bool Equals(object other) {
            if (other is Object o) return this == o;
            return other == null && m_destroyed;
        }

        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        public override string ToString() => m_destroyed ? "null" : name + " (" + GetType().FullName + ")";

        // ---- Destroy ----

        /// <summary>Destroys obj at the end of the frame (of the next frame, when called between frames).</summary>
        public static void Destroy(Object obj) {
            if (IsNull(obj)) return;
            EngineHost.ScheduleDestroy(obj);
        }

        public static void DestroyImmediate(Object obj) {
            if (IsNull(obj)) return;
            EngineHost.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target) {
            ((GameObject)target).transform.root.gameObject.m_dontDestroyOnLoad = true;
        }

        // ---- Instantiate ----

        public static T Instantiate<T>(T original) where T : Object => (T)CloneObject(original, null, false);

        public static T Instantiate<T>(T original, Transform parent) where T : Object =>
            (T)CloneObject(original, parent, false);

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object =>
            (T)CloneObject(original, parent, worldPositionStays);

        static Object CloneObject(Object original, Transform parent, bool worldPositionStays) {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is GameObject go) return CloneTree(go, parent, worldPositionStays);
            // An asset (Sprite, Material): a plain copy.
            Object copy = (Object)original.MemberwiseClone();
            copy.m_name = original.name + "(Clone)";
            return copy;
        }

        static GameObject CloneTree(GameObject original, Transform parent, bool worldPositionStays) {
            var map = new Dictionary<Object, Object>();
            bool inScene = parent is null || parent.gameObject.m_inScene;
            GameObject clone = CopyNode(original, inScene, map);
            clone.m_name = original.m_name + "(Clone)";
            // Fields that point into the copied tree are pointed at the copies, like Unity's references.
            foreach (var kv in map)
                if (kv.Value is Component comp && !(comp is Transform)) CopySerializedFields(comp, map);

            Transform t = clone.transform;
            Vector3 wp = original.transform.position;
            Quaternion wr = original.transform.rotation;
            if (parent is null) {
                EngineHost.AddRoot(clone);
            }
            else {
                t.AttachTo(parent);
            }
            // At the root, or when asked to, the copy keeps the original's place in the world; under a
            // parent it otherwise keeps the original's local placement.
            if (parent is null || worldPositionStays) {
                t.position = wp;
                t.rotation = wr;
            }
            clone.RefreshLive();
            return clone;
        }

        static GameObject CopyNode(GameObject src, bool inScene, Dictionary<Object, Object> map) {
            var go = new GameObject(src.m_name, inScene, false);
            go.m_activeSelf = src.m_activeSelf;
            go.transform.CopyLocalFrom(src.transform);
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (Component c in src.m_components) {
                if (c is Transform) continue;
                Component copy = (Component)c.MemberwiseClone();
                copy.ResetEngineState(go);
                go.m_components.Add(copy);
                map[c] = copy;
                if (inScene && copy is MonoBehaviour mb) EngineHost.Register(mb);
            }
            foreach (Transform child in src.transform.m_children) {
                GameObject childCopy = CopyNode(child.gameObject, inScene, map);
                childCopy.transform.AttachTo(go.transform);
            }
            return go;
        }

        /// <summary>
        /// After a member-wise copy: engine objects inside the copied tree are pointed at their copies,
        /// UnityEvents start without runtime listeners (Unity copies only the serialized ones), and
        /// lists and arrays are copied so that the copy does not share them with the original.
        /// </summary>
        static void CopySerializedFields(object target, Dictionary<Object, Object> map) {
            for (Type t = target.GetType(); t != null && t != typeof(Object); t = t.BaseType) {
                if (t.Assembly == typeof(Object).Assembly && t.Namespace == "UnityEngine") continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public |
                                                    BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                    if (f.IsInitOnly || f.IsLiteral) continue;
                    object value = f.GetValue(target);
                    if (value == null) continue;
                    if (value is Object o) {
                        if (map.TryGetValue(o, out Object mapped)) f.SetValue(target, mapped);
                    }
                    else if (value is Events.UnityEventBase ev) {
                        f.SetValue(target, ev.CloneWithoutRuntimeListeners());
                    }
                    else if (value is Array arr) {
                        var copy = (Array)arr.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object me))
                                copy.SetValue(me, i);
                        f.SetValue(target, copy);
                    }
                    else if (value is IList list && value.GetType().IsGenericType &&
                             value.GetType().GetGenericTypeDefinition() == typeof(List<>)) {
                        var copy = (IList)Activator.CreateInstance(value.GetType());
                        foreach (object e in list) {
                            if (e is Object eo && map.TryGetValue(eo, out Object me)) copy.Add(me);
                            else if (e is EventSystems.EventTrigger.Entry entry) copy.Add(entry.Copy());
                            else copy.Add(e);
                        }
                        f.SetValue(target, copy);
                    }
                }
            }
        }
    }
}
