using UnityEngine;

namespace cyberio
{
    /// <summary>
    /// The on-pitch movement stick, driven by PitchInputHandler with the touch bound to it. The
    /// touch's first position is the stick's centre; direction is the offset from it over radius
    /// pixels, at most 1 long.
    /// </summary>
    public class PitchThumbstick : MonoBehaviour
    {
        public float radius = 100f;
        public Vector2 direction;

        bool held;
        Vector2 centre;

        public void Press(Touch touch)
        {
            if (!held)
            {
                held = true;
                centre = touch.position;
            }
            Vector2 offset = (touch.position - centre) / radius;
            direction = offset.sqrMagnitude > 1f ? offset / (float)System.Math.Sqrt(offset.sqrMagnitude) : offset;
        }

        public void Release(Touch touch)
        {
            held = false;
            direction = Vector2.zero;
        }
    }
}
