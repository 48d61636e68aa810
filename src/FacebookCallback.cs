/*
 * Callback carrying a success flag and an untyped result object.
 */
namespace cyberio {
    public delegate void FacebookCallback(bool success, object result);
}
