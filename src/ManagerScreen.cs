using System;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The manager screen (screen MANAGERS): the manager's profile.
    /// </summary>
    public class ManagerScreen : MonoBehaviour {
        public enum ScreenTypes {
            Profile
        }

        public void DrawManagerScreen(ScreenTypes type) {
            throw new NotImplementedException();
        }
    }
}
