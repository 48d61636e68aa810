namespace cyberio
{
    /// <summary>
    /// What the match engine is given about a fixture: both sides, each with its club, name,
    /// instructions and squad. players[] is read from index 1 (index 0 is unused); the first
    /// starters are 1-11 in formation order (1 the goalkeeper), the substitutes follow.
    /// </summary>
    public class SeFixtureInfo
    {
        public SeFixtureInfoData fixtureInfo = new SeFixtureInfoData();

        public class SeFixtureInfoData
        {
            public SeFixtureInfoTeamData home = new SeFixtureInfoTeamData();
            public SeFixtureInfoTeamData away = new SeFixtureInfoTeamData();
            /// <summary>
            /// A second leg; leg1HomeScore/leg1AwayScore are the first leg's score, from the
            /// first leg's home side (this match's away side).
            /// </summary>
            public bool isLeg2;
            public int leg1HomeScore;
            public int leg1AwayScore;
        }

        public class SeFixtureInfoTeamData
        {
            /// <summary>
            /// The club's id in the game (the key of Game.g_ClubData).
            /// </summary>
            public short clubDataID;
            public string name;
            public SePlayerInfo[] players = new SePlayerInfo[0];
            public cInstructions inst = new cInstructions();
        }

        /// <summary>
        /// One squad member. The playing attributes are on the engine's 0-1 scale; height in
        /// metres; fitness on the game's 0-100 scale. The looks feed the player model.
        /// </summary>
        public class SePlayerInfo
        {
            public int id;
            public string surName;
            public float height;
            public int weight;
            public int hairStyle;
            public int hairColour;
            public int skinColour;
            public int facialHair;
            public int foot;
            /// <summary>
            /// The game's position bit (PlayerData.Position; 1 the goalkeeper).
            /// </summary>
            public int position;
            public float fitness;

            public float pace;
            public float passing;
            public float finishing;
            public float penalties;
            public float dribbling;
            public float tackling;
            public float control;
            public float composure;
            public float positioning;
            public float aerialAbility;
            public float oneOnOnes;
            public float savingPenalties;
        }
    }
}
