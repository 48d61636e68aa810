// Stand-in for UnityEngine.Events: UnityEvent / UnityEvent<T0> keep their runtime listeners and call them in
// order on Invoke.
using System.Collections.Generic;

namespace UnityEngine.Events {
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase {
        public void RemoveAllListeners() => ResetListeners();

        /// <summary>Instantiate's copy: the same event type, without the runtime listeners (as Unity).</summary>
        internal UnityEventBase CloneWithoutRuntimeListeners() {
            var copy = (UnityEventBase)MemberwiseClone();
            copy.ResetListeners();
            return copy;
        }

        internal abstract void ResetListeners();
    }

    public class UnityEvent : UnityEventBase {
        List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        /// <summary>Calls every listener, in the order added (a listener added during the call waits for the next).</summary>
        public void Invoke() {
            foreach (UnityAction a in listeners.ToArray()) a();
        }

        internal override void ResetListeners() => listeners = new List<UnityAction>();
    }

    public class UnityEvent<T0> : UnityEventBase {
        List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => listeners.Add(call);

        public void Invoke(T0 arg0) {
            foreach (UnityAction<T0> a in listeners.ToArray()) a(arg0);
        }

        internal override void ResetListeners() => listeners = new List<UnityAction<T0>>();
    }
}
