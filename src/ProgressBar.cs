using UnityEngine;

namespace cyberio {
    /// <summary>
    /// A progress bar: targetAmount out of maxAmount.
    /// </summary>
    public class ProgressBar : MonoBehaviour {
        public int maxAmount;
        public int targetAmount;
    }
}
