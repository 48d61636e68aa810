/*
 * Pairs the two players of a contest: its winner and its loser.
 */
namespace cyberio
{
    public class cTackleRes
    {
        public cPlayer winner;
        public cPlayer loser;
    }
}
