namespace cyberio {
    /// <summary>
    /// The scouting screen (screen SCOUTING): the scouting tech tree.
    /// </summary>
    public class ScoutScreen : FacilitiesTechTree {
        public void switchScreens(int forceScreen) {
            ShowView((int)Facilities.FaciltyTypes.scouting, "ScoutContainer", forceScreen);
        }
    }
}
