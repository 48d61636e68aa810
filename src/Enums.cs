namespace Enums
{
    /// <summary>
    /// Player actions, numbered as cPlayer.orchestrate and the results use them. Results also carry
    /// bare codes without a name here: 4 takeball, 7 lost possession, 9 foul, 12 hold ball,
    /// 14 keeper catch, 15 space ball, 16 standoff, 18 to idle.
    /// </summary>
    public enum actionTypes
    {
        PASS = 1,
        DRIBBLE = 2,
        TACKLE = 3,
        HEADER = 5,
        SHOOT = 6,
        CONTROL = 8,
        CLEARANCE = 10,
        LONGBALL = 11,
        GOALIE_THROWOUT = 13,
        THROWIN = 17
    }

    /// <summary>
    /// Engine states. OUT is the restart kick being taken (a throw-in, corner, goal kick, free kick
    /// or penalty set up in its own state); 100-600 are dead balls apart from 301-408 and 504/505.
    /// The display also knows 2 and 303 (focus on a player), which this engine does not enter.
    /// </summary>
    public enum engineTypes
    {
        PLAY = 1,
        FREEBALL = 3,
        CROSSBAR = 4,
        OUT = 5,
        KICKOFF = 6,
        TACKLED = 13,
        GOAL = 52,
        SAVE = 62,
        THROWIN = 102,
        CORNER = 103,
        GOALKICK = 104,
        PENALTY = 106,
        FREEKICK = 205,
        FULLTIME = 210,
        SHOOTOUT_WHISTLE = 211,
        HALFTIME = 212,
        EXTRATIME = 213,
        INTRO = 250,
        YELLOW = 301,
        RED = 302,
        CARD_PENDING = 305,
        SECOND_YELLOW = 307,
        INJURY = 401,
        PHYSIO = 403,
        SUBSTITUTION = 504,
        SHOOTOUT = 701
    }

    public enum shotType
    {
        NORMAL,
        VOLLEY
    }
}
