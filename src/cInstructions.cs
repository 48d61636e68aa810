namespace cyberio
{
    /// <summary>
    /// A side's team instructions. tacklingstyle indexes the engine's six-entry tackling tables
    /// (0-5); passingstyleid 3 and 4 are the riskier passing styles.
    /// </summary>
    public class cInstructions
    {
        public int formationid;
        public int passingstyleid;
        public int tacklingstyle;

        public void copy(cInstructions other)
        {
            formationid = other.formationid;
            passingstyleid = other.passingstyleid;
            tacklingstyle = other.tacklingstyle;
        }
    }
}
