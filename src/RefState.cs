namespace cyberio
{
    /// <summary>
    /// None (0): the referee takes no part in the current state.
    /// </summary>
    public enum RefState
    {
        None
    }
}
