using System.Collections.Generic;

namespace cyberio
{
    /// <summary>
    /// A scored choice; options is the info dictionary handed to the action (pass, dribble ...).
    /// </summary>
    public class cDecisionScore
    {
        public float score;
        public Dictionary<string, object> options;
    }
}
