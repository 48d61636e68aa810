using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The managed club's stadium screen (screen STADIUM): the stadium tech tree and the stadium
    /// itself, its name and capacity.
    /// </summary>
    public class StadiumScreen : FacilitiesTechTree {
        public void SwitchScreens(int forceScreen) {
            ShowView((int)Facilities.FaciltyTypes.stadium, "StadiumContainer", forceScreen);
        }

        public void drawStadiumScreen() {
            int stadiumid = Club.GetStadiumDataID(Game.GetCurrentUserClubID());
            Transform stadium = transform.Find("StadiumContainer");
            ScreenRows.SetText(stadium, "StadiumName", StadiumData.GetName(stadiumid));
            ScreenRows.SetText(stadium, "Capacity", StadiumData.GetSize(stadiumid).ToString());
        }
    }
}
