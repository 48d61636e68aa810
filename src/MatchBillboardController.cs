using UnityEngine;

namespace cyberio
{
    /// <summary>
    /// The advertising boards round the pitch; drawing only, nothing to draw here.
    /// </summary>
    public class MatchBillboardController : MonoBehaviour
    {
        public static MatchBillboardController instance;

        void Awake()
        {
            instance = this;
        }

        public void SetupBillboards()
        {
        }

        public void MatchEnded()
        {
        }
    }
}
