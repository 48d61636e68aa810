/*
 * Callback receiving the new value, as a double, after an amount changes.
 */
namespace cyberio {
    public delegate void OnAmountChanged(double newValue);
}
