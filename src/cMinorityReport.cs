namespace cyberio
{
    /// <summary>
    /// The coming highlight the engine has found by running ahead (aheadTime): the sim time window
    /// to show, and whether it changed since the display last took it.
    /// </summary>
    public class cMinorityReport
    {
        public float startTime;
        public float endTime;
        public bool hasChanges;
    }
}
