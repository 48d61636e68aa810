namespace cyberio
{
    /// <summary>
    /// Why the skip button may show: the referee or the physio is on the pitch.
    /// </summary>
    public enum SkipReason
    {
        REFEREE = 1,
        PHYSIO = 2
    }
}
