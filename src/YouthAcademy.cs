using System;
using System.Collections.Generic;

namespace cyberio {
    /// <summary>
    /// The managed club's youth academy and the young players it has brought up.
    /// </summary>
    public class YouthAcademy {
        public static YouthAcademy GetInstance() {
            throw new NotImplementedException();
        }

        public static int GetNumUnviewedYouthPlayers() {
            throw new NotImplementedException();
        }

        public static List<int> GetPromotedYouthPlayers() {
            throw new NotImplementedException();
        }

        public static void SetAllYouthPlayersViewed() {
            throw new NotImplementedException();
        }

        public int GetYouthAcademyCapacity() {
            throw new NotImplementedException();
        }
    }
}
