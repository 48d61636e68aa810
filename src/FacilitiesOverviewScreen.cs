using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The facilities overview screen (screen CLUB_FACILITIES): every facility with the levels
    /// built of its total.
    /// </summary>
    public class FacilitiesOverviewScreen : MonoBehaviour {
        public void DrawFacilitiesOverviewScreen() {
            Transform facilities = ScreenRows.Clear(transform, "Facilities");
            foreach (Facilities.FaciltyTypes type in new[] { Facilities.FaciltyTypes.training, Facilities.FaciltyTypes.stadium,
                Facilities.FaciltyTypes.scouting, Facilities.FaciltyTypes.youth }) {
                ScreenRows.AddRow(facilities, new[] { "Name", "Levels" }, Facilities.GetFaciityName((int)type),
                    Facilities.GetFacilityLevelsUpgraded((int)type) + "/" + Facilities.GetFacilityTotalLevels((int)type));
            }
        }
    }
}
