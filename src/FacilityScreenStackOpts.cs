namespace cyberio {
    /// <summary>
    /// Options of a facility screen: forceScreen 1 shows the tech tree, 2 the facility's own view,
    /// 0 toggles.
    /// </summary>
    public class FacilityScreenStackOpts {
        public int forceScreen;
    }
}
