namespace cyberio
{
    /// <summary>
    /// Kinds of run for cPlayer.move and appendRun. Plain int constants: callers also pass bare
    /// numbers, 1 for a plain run to a point and 2 for a run to meet the ball.
    /// </summary>
    public static class run_type
    {
        public const int POSITIONED = 3;
    }
}
