namespace cyberio
{
    /// <summary>
    /// None (0): the physio is off the pitch.
    /// </summary>
    public enum PhysioState
    {
        None
    }
}
