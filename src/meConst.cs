namespace cyberio
{
    public static class meConst
    {
        /// <summary>
        /// The engine takes a player's height from his visual, which carries the fixture height.
        /// </summary>
        public static float GetPlayerHeight(PlayerVisuals visual)
        {
            return visual.playerHeight;
        }
    }
}
