using System;
using System.Collections.Generic;

namespace cyberio {
    /// <summary>
    /// The managed club's youth academy (ManagedClub.YouthAcademy) and the young players it has
    /// brought up: PromotedPlayers, and of them those the user has not looked at yet.
    /// </summary>
    public class YouthAcademy {
        public List<int> PromotedPlayers = new List<int>();
        public List<int> UnviewedPlayers = new List<int>();

        public static YouthAcademy GetInstance() {
            return Game.instance.ManagedClub[Game.instance.g_currUser].YouthAcademy;
        }

        public static int GetNumUnviewedYouthPlayers() {
            return GetInstance().UnviewedPlayers.Count;
        }

        public static List<int> GetPromotedYouthPlayers() {
            return GetInstance().PromotedPlayers;
        }

        public static void SetAllYouthPlayersViewed() {
            GetInstance().UnviewedPlayers.Clear();
        }

        public int GetYouthAcademyCapacity() {
            throw new NotImplementedException();
        }
    }
}
