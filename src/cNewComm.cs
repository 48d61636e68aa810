using System.Collections.Generic;

namespace cyberio
{
    /// <summary>
    /// A commentary row of cActionCommentary: it fits an event whose condition bits include all of
    /// requiredBits and none outside allowedBits; keys are the Translation keys to pick from.
    /// </summary>
    public class cNewComm
    {
        public int requiredBits;
        public int allowedBits;
        public List<string> keys;

        public cNewComm(int requiredBits, int allowedBits, List<string> keys)
        {
            this.requiredBits = requiredBits;
            this.allowedBits = allowedBits;
            this.keys = keys;
        }
    }
}
