namespace cyberio {
    /// <summary>
    /// Association ids with a special meaning. Players with no club (club id 0) belong to
    /// FREE_AGENTS.
    /// </summary>
    public enum AssocId : byte {
        FREE_AGENTS = 0
    }
}
