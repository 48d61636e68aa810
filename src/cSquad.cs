using System.Collections.Generic;

namespace cyberio
{
    /// <summary>
    /// A side's squad in the match, by slot from 0 (slot i is the fixture's players[i + 1]).
    /// </summary>
    public class cSquad
    {
        /// <summary>
        /// The match seconds of each slot's yellow cards.
        /// </summary>
        public List<float>[] yellowCards;

        public cSquad(int size)
        {
            yellowCards = new List<float>[size];
            for (int i = 0; i < size; i++)
            {
                yellowCards[i] = new List<float>();
            }
        }

        public List<float> getYCs(int slot)
        {
            return yellowCards[slot];
        }
    }
}
