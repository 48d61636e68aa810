namespace cyberio
{
    /// <summary>
    /// None (0): the referee takes no part in the current state; otherwise he runs to a foul or
    /// books a player.
    /// </summary>
    public enum RefState
    {
        None,
        RunningToFoul,
        Booking
    }
}
