namespace cyberio
{
    /// <summary>
    /// Players' running speeds, in metres a second.
    /// </summary>
    public class cMovement
    {
        public float jogSpeed = 4f;
    }
}
