namespace cyberio {
    /// <summary>
    /// The record of an association's season, kept once it has been played.
    /// </summary>
    public class SeasonLog {
        public int AssociationID;
        public string SeasonID;
    }
}
