using System;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// A club's schedule (screens CLUB_FIXTURES and UNMANAGED_CLUB_SCHEDULE): its fixtures with
    /// date, opponent and result. Club 0 is the managed club.
    /// </summary>
    public class ScheduleScreen : MonoBehaviour {
        public void drawScheduleScreen(short clubID) {
            throw new NotImplementedException();
        }
    }
}
