using UnityEngine;

namespace cyberio {
    /// <summary>
    /// Plays the click sound of the button or toggle it sits on (UI.AddButtonClickSounds). Sound
    /// is not played here.
    /// </summary>
    public class ButtonClickSound : MonoBehaviour {
    }
}
