// Stand-in for Unity namespaces that the game only imports (UnityEngine.Assertions,
// UnityEngine.Apple.ReplayKit): one type each, so that the namespace exists.
using System;

namespace UnityEngine.Assertions {
    public class AssertionException : Exception { }
}

namespace UnityEngine.Apple.ReplayKit {
    public static class ReplayKit { }
}
