namespace cyberio {
    /// <summary>
    /// Logs for following the game's processing.
    /// </summary>
    public static class DebugTools {
        public static void AddRespawnLogMessage(string message) {
            Game.LogConsole(message);
        }
    }
}
