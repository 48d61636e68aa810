using UnityEngine;

namespace cyberio
{
    /// <summary>
    /// The name and colour circle under a figure; drawing only, nothing to draw here.
    /// </summary>
    public class PlayerDetailsCircleController : MonoBehaviour
    {
        public void SetName(string name)
        {
        }

        public void Set2DColour(Color colour)
        {
        }
    }
}
