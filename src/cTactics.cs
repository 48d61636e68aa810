namespace cyberio
{
    /// <summary>
    /// A side's tactics in the match; pending is set while changes made by the manager wait for
    /// the next stoppage.
    /// </summary>
    public class cTactics
    {
        public cInstructions inst = new cInstructions();
        public bool pending;
    }
}
