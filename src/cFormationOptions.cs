/*
 * Options for formationsToPos; setUp passes a speed of 6.
 */
namespace cyberio
{
    public class cFormationOptions
    {
        public float speed;
    }
}
