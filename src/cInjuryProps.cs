/*
 * Groups a team slot, two heights and a danger value in one object.
 */
namespace cyberio
{
    public class cInjuryProps
    {
        public int teamPos;
        public float playerHeight;
        public float height;
        public float danger;
    }
}
