namespace cyberio {
    /// <summary>
    /// What reaching a manager level gives (Constants.CONST_MANAGER_LEVEL_REWARDS).
    /// </summary>
    public class ManagerLevelReward {
        public int ClubPoints;
        public int Cash;
        public int Credits;
    }
}
