namespace cyberio {
    /// <summary>
    /// Inbox message types (Message.Type).
    /// </summary>
    public enum MessageId : short {
        PROGRESS_GENERIC = 1,
        EVENT_TEAM_OF_THE_MONTH = 2
    }
}
