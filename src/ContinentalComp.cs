using System;
using System.Collections.Generic;

namespace cyberio {
    /// <summary>
    /// A continental competition, keyed in Game.g_continentalCompetitions by its competitionid
    /// (a ContinentalCompetitionId). Clubs of the associations on its continents qualify by their
    /// league finish; it starts in startmonth and is drawn for the season SeasonID.
    /// </summary>
    public class ContinentalComp {
        public int competitionid;
        public string name;
        public string LogoFilename;
        public int[] continents;
        public int startmonth;
        public string SeasonID = string.Empty;
        public ContinentalCompStatus Status;
        // Matches each player is still banned for in this competition.
        public Dictionary<int, int> matchban = new Dictionary<int, int>();

        /// <summary>
        /// Takes the name pack record: id, name, logo file name.
        /// </summary>
        public void LoadNamePack(string[] detail) {
            name = detail[1];
            LogoFilename = detail[2];
        }

        /// <summary>
        /// Qualifies the clubs for the season from the finished tables and draws the groups or
        /// ties.
        /// </summary>
        public void Init(string seasonid) {
            throw new NotImplementedException();
        }

        public static string GetName(int competitionid) {
            return Game.instance.g_continentalCompetitions[competitionid].name;
        }
    }
}
