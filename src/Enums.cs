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
    /// Engine states named in the player code. The states the match and its display use by
    /// number: 1 play, 2 focus on a player, 6 kick-off, 13 tackled, 52, 62 save, 106 penalty kick,
    /// 205 free kick, 210 full time, 211, 212 half time, 250 intro, 301 yellow card, 302 red card,
    /// 303 focus on the carded player, 305 card pending, 307 second yellow, 401 injury, 403 physio,
    /// 504/505 substitution. 100-600 are dead balls apart from 301-408 and 504/505.
    /// </summary>
    public enum engineTypes
    {
        FREEBALL = 3,
        CROSSBAR = 4,
        OUT = 5,
        TACKLED = 13
    }

    public enum shotType
    {
        NORMAL,
        VOLLEY
    }
}
