using UnityEngine;

namespace cyberio {
    /// <summary>
    /// Another club's stadium (screen UNMANAGED_STADIUM): its name and capacity.
    /// </summary>
    public class UnmanagedStadiumScreen : MonoBehaviour {
        public void drawStadiumScreenUnmanaged(short clubID) {
            int stadiumid = Club.GetStadiumDataID(clubID);
            ScreenRows.SetText(transform, "StadiumName", StadiumData.GetName(stadiumid));
            ScreenRows.SetText(transform, "Capacity", StadiumData.GetSize(stadiumid).ToString());
        }
    }
}
