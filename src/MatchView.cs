namespace cyberio
{
    /// <summary>
    /// The match screen's views. Stored as an int in PlayerPrefs "MatchView", so keep the numbers.
    /// </summary>
    public enum MatchView
    {
        Pitch,
        Overview,
        PlayerStats
    }
}
