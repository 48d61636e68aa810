namespace cyberio
{
    /// <summary>
    /// A player by side ("home"/"away") and his number in that side's players.
    /// </summary>
    public class cPlayerID
    {
        public int playerNum;
        public string team;

        public cPlayerID(int playerNum, string team)
        {
            this.playerNum = playerNum;
            this.team = team;
        }
    }
}
