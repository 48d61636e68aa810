using System;
using System.Collections.Generic;
using System.Linq;

namespace cyberio {
    /// <summary>
    /// The managed club's youth academy (ManagedClub.YouthAcademy) and the young players it has
    /// brought up: PromotedPlayers, and of them those the user has not looked at yet.
    /// </summary>
    public class YouthAcademy {
        // Places without the academy-size unlockable; each of its levels adds its benefit's amount.
        const int BaseCapacity = 3;
        const int AcademySizeUnlockable = 44;

        public List<int> PromotedPlayers = new List<int>();
        public List<int> UnviewedPlayers = new List<int>();

        public static YouthAcademy GetInstance() {
            return Game.instance.ManagedClub[Game.instance.g_currUser].YouthAcademy;
        }

        public static int GetNumUnviewedYouthPlayers() {
            return GetInstance().UnviewedPlayers.Count;
        }

        /// <summary>
        /// The players the academy brought up who are still at the club.
        /// </summary>
        public static List<int> GetPromotedYouthPlayers() {
            short clubid = Game.GetCurrentUserClubID();
            return GetInstance().PromotedPlayers.FindAll(id => Player.GetClubID(id) == clubid);
        }

        public static void SetAllYouthPlayersViewed() {
            GetInstance().UnviewedPlayers.Clear();
        }

        /// <summary>
        /// A young player the academy brings up into the club's squad, new to the user.
        /// </summary>
        public void Promote(int playerid) {
            if (PromotedPlayers.Contains(playerid)) return;
            PromotedPlayers.Add(playerid);
            UnviewedPlayers.Add(playerid);
        }

        public int GetYouthAcademyCapacity() {
            FacilityUnlockable sizeUnlockable = Constants.CONST_FACILITY_TECH_TREES[(int)Facilities.FaciltyTypes.youth].branches
                .SelectMany(b => b.unlockables).First(u => u.id == AcademySizeUnlockable);
            return BaseCapacity + Facilities.GetFacilityLevel(AcademySizeUnlockable) * sizeUnlockable.benefits[0].amount;
        }
    }
}
