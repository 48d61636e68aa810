using System;
using System.Collections.Generic;

namespace cyberio {
    /// <summary>
    /// One match of a competition. Index 0 of each two-sided array is the home club, 1 the away
    /// club. A fixture counts as played once possession[0] is set (the two add up to 100).
    /// The tm1_/tm2_ arrays hold the home and away match squads, starters first, then the
    /// substitutes.
    /// </summary>
    public class Fixture {
        public short[] clubid = new short[2];
        // A CompetitionType value; competitionid is the league data id, the cup slot or the
        // continental competition's id to match.
        public int competitiontype;
        public int competitionid;
        // The association the fixture belongs to.
        public int countryid;
        // Kick-off.
        public DateTime Time;
        public int stadiumid;
        public Int32 attendance;

        public int[] score = new int[2];
        public int[] pen = new int[2];
        public byte[] possession = new byte[2];
        public int[] shotsongoal = new int[2];
        public int[] shotsontarget = new int[2];
        public int[] corners = new int[2];
        public Formation[] formation = new Formation[2];

        public List<Goal> goal = new List<Goal>();
        public List<Assist> assist = new List<Assist>();
        public List<GameEvent> yellow = new List<GameEvent>();
        public List<GameEvent> red = new List<GameEvent>();
        public List<Injury> injury = new List<Injury>();
        public List<Sub> sub = new List<Sub>();

        public int[] tm1_playerid = new int[MATCH_SQUAD_SIZE];
        public Int16[] tm1_timestarted = new Int16[MATCH_SQUAD_SIZE];
        public Int16[] tm1_timefinished = new Int16[MATCH_SQUAD_SIZE];
        public byte[] tm1_performance = new byte[MATCH_SQUAD_SIZE];
        public int[] tm2_playerid = new int[MATCH_SQUAD_SIZE];
        public Int16[] tm2_timestarted = new Int16[MATCH_SQUAD_SIZE];
        public Int16[] tm2_timefinished = new Int16[MATCH_SQUAD_SIZE];
        public byte[] tm2_performance = new byte[MATCH_SQUAD_SIZE];

        // Player id of the man of the match.
        public int manofmatch;

        // Eleven starters and seven substitutes.
        public const int MATCH_SQUAD_SIZE = 18;

        public Fixture() {
        }

        public Fixture(DateTime time, short homeclubid, short awayclubid, int competitiontype, int competitionid, int countryid, int stadiumid) {
            Time = time;
            clubid[0] = homeclubid;
            clubid[1] = awayclubid;
            this.competitiontype = competitiontype;
            this.competitionid = competitionid;
            this.countryid = countryid;
            this.stadiumid = stadiumid;
        }
    }
}
