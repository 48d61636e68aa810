/*
 * Target build platforms with explicit values one to three.
 */
namespace cyberio {
    public enum BuildType {
        Android = 1,
        iOS = 2,
        StandaloneWindows = 3
    }
}
