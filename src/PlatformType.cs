/*
 * Platform kinds with explicit values; the value two is not assigned.
 */
namespace cyberio {
    public enum PlatformType {
        Mobile = 1,
        Other = 3,
        Steam = 4,
        Facebook = 5
    }
}
