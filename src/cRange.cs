/*
 * A span from min to max, as in cKick's kick speed ranges.
 */
namespace cyberio
{
    public class cRange
    {
        public float min;
        public float max;

        public cRange(float min, float max)
        {
            this.min = min;
            this.max = max;
        }
    }
}
