using System;
using UnityEngine;

namespace cyberio
{
    public static class cQuat
    {
        /// <summary>
        /// Scales the quaternion back to unit length.
        /// </summary>
        public static Quaternion Normalize(Quaternion q)
        {
            float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
        }
    }
}
