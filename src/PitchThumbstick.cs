using System;
using UnityEngine;

namespace cyberio
{
    /// <summary>
    /// The on-pitch movement stick, driven by PitchInputHandler with the touch bound to it.
    /// </summary>
    public class PitchThumbstick : MonoBehaviour
    {
        public void Press(Touch touch)
        {
            throw new NotImplementedException();
        }

        public void Release(Touch touch)
        {
            throw new NotImplementedException();
        }
    }
}
