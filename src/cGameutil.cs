using System;

namespace cyberio
{
    public static class cGameutil
    {
        /// <summary>
        /// True when the point lies inside the rect in the vertical x-z plane (y is ignored),
        /// whichever way round the corners are given.
        /// </summary>
        public static bool inVerticalRectX(v3d point, cRect rect)
        {
            float minX = Math.Min(rect.topLeft.vx, rect.bottomRight.vx);
            float maxX = Math.Max(rect.topLeft.vx, rect.bottomRight.vx);
            float minZ = Math.Min(rect.topLeft.vz, rect.bottomRight.vz);
            float maxZ = Math.Max(rect.topLeft.vz, rect.bottomRight.vz);
            return point.vx >= minX && point.vx <= maxX && point.vz >= minZ && point.vz <= maxZ;
        }
    }
}
