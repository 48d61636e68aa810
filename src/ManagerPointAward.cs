namespace cyberio {
    /// <summary>
    /// Manager points given for an event, with the text key of its reason.
    /// </summary>
    public class ManagerPointAward {
        public string ReasonTextKey;
        public int ManagerPoints;
    }
}
