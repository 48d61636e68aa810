using UnityEngine;

namespace cyberio {
    /// <summary>
    /// A short message shown over the screen (UI.getToast, getSaveToast, getMusicToast).
    /// </summary>
    public class Toast : MonoBehaviour {
    }
}
