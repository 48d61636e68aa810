namespace cyberio {
    /// <summary>
    /// Options of the match preview screen; the preview is drawn from the next fixture, so it
    /// carries nothing.
    /// </summary>
    public class MatchPreviewScreenStackOpts {
    }
}
