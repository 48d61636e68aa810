namespace cyberio
{
    /// <summary>
    /// The kinds of figure on the pitch.
    /// </summary>
    public enum PitchPlayerType
    {
        HOME_OUTFIELD,
        HOME_GOALKEEPER,
        AWAY_OUTFIELD,
        AWAY_GOALKEEPER,
        REFEREE,
        PHYSIO,
        MEDIC
    }
}
