using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The medical screen (screen MEDICAL); UI.ScreenSpecifics only redraws its unlocked
    /// unlockables.
    /// </summary>
    public class MedicalScreen : FacilitiesTechTree {
    }
}
