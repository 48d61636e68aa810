// Stand-in for Thread Ninja (namespace CielaSpike): coroutines that hop between a worker thread and
// Unity's main thread. Here every coroutine already runs on the one frame loop, so the jump back to
// Unity is a plain yield: null, which the frame loop resumes on the next frame.
namespace CielaSpike {
    public static class Ninja {
        public static readonly object JumpToUnity = null;
    }
}
