/*
 * Callback invoked with the integer ID of a selected player.
 */
namespace cyberio {
    public delegate void OnPlayerSelected(int playerID);
}
