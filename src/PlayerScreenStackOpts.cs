namespace cyberio {
    /// <summary>
    /// Options of the player screen; declared by UI.ScreenSpecifics and carries nothing.
    /// </summary>
    public class PlayerScreenStackOpts {
    }
}
