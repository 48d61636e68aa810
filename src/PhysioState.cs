namespace cyberio
{
    /// <summary>
    /// None (0): the physio is off the pitch; otherwise he runs on or treats a player.
    /// </summary>
    public enum PhysioState
    {
        None,
        RunningOn,
        Treating
    }
}
