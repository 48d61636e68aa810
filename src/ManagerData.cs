namespace cyberio {
    /// <summary>
    /// A manager of the game, in Game.g_ManagerData by his data id.
    /// </summary>
    public class ManagerData {
    }
}
