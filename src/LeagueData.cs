using System;
using System.Collections.Generic;

namespace cyberio {
    /// <summary>
    /// A league of the game, keyed in Game.g_LeagueData by its data id. Division 1 is the top
    /// division. Each season it is played over Legs rounds of all against all (the FixtureData
    /// table for NumTeams and Legs), between the months SeasonOneStart and SeasonOneEnd.
    /// NumPromoted/NumRelegated clubs go up/down at the season's end, and NumPlayoffPromoted more
    /// through the playoffs. ClubIDs are its clubs (in-game ids).
    /// </summary>
    public class LeagueData {
        public int LeagueDataID;
        public string Name;
        public string PhotoFilename;
        public int AssociationID;
        public byte Division;
        public byte NumTeams;
        public byte Legs;
        public byte SeasonOneStart;
        public byte SeasonOneEnd;
        public int NumPromoted;
        public int NumRelegated;
        public int NumPlayoffPromoted;
        public List<short> ClubIDs = new List<short>();

        /// <summary>
        /// Takes the name pack record: id, name, logo file name.
        /// </summary>
        public void LoadNamePack(string[] detail) {
            Name = detail[1];
            PhotoFilename = detail[2];
        }

        public static int GetAssocID(int leaguedataid) {
            return Game.instance.g_LeagueData[leaguedataid].AssociationID;
        }

        public static string GetName(int leaguedataid) {
            return Game.instance.g_LeagueData[leaguedataid].Name;
        }
    }
}
