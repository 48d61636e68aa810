using UnityEngine;

namespace cyberio
{
    /// <summary>
    /// The stadium's light and weather; drawing only, nothing to draw here.
    /// </summary>
    public class MatchTimeOfDay : MonoBehaviour
    {
        public void RandomiseTimeOfDay(short homeClubID)
        {
        }

        public void SetWeatherEffectSpeed(float speed)
        {
        }
    }
}
