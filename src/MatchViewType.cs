namespace cyberio
{
    /// <summary>
    /// How the pitch is drawn. Stored as an int in PlayerPrefs "MatchViewSetting" and
    /// "HighlightViewSetting", so keep the numbers.
    /// </summary>
    public enum MatchViewType
    {
        View_2D,
        View_3D
    }
}
