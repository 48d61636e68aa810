using System.Collections.Generic;

namespace cyberio {
    /// <summary>
    /// A list of ids (a club's transfer list in Game.g_clubdata_transferlist).
    /// </summary>
    public class ListInt : List<int> {
    }
}
