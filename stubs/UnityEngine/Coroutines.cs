// Stand-in for Unity's yield instructions and async operations (YieldInstruction, Coroutine,
// WaitForEndOfFrame, WaitForSeconds, CustomYieldInstruction, AsyncOperation, ResourceRequest,
// AssetBundleRequest). EngineHost.Frame decides when a coroutine waiting on one of these resumes.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
    public class YieldInstruction { }

    /// <summary>A running coroutine, as returned by StartCoroutine; yield it to wait until it finishes.</summary>
    public sealed class Coroutine : YieldInstruction {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal EngineHost.Wait wait;
        internal int readyFrame;
        internal float readyTime;
        internal object waitingOn;
        internal readonly List<Coroutine> waiters = new List<Coroutine>();

        internal Coroutine() { }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Resumes the coroutine once keepWaiting is false (checked once a frame).</summary>
    public abstract class CustomYieldInstruction {
        public abstract bool keepWaiting { get; }
    }

    public class AsyncOperation : YieldInstruction {
        internal bool m_done;

        public bool isDone => m_done;
    }

    /// <summary>Resources.LoadAsync: the stand-in loads at once, so the request is done when returned.</summary>
    public class ResourceRequest : AsyncOperation {
        internal Object m_asset;

        public Object asset => m_asset;
    }

    public class AssetBundleRequest : ResourceRequest { }
}
