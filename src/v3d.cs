using System;

namespace cyberio
{
    /// <summary>
    /// A pitch vector: x runs along the pitch (the goals at -52 and +52), y across it, z up. The
    /// statics that take a trailing bool return a new vector when it is true, and otherwise change
    /// their first argument in place and return it. Left out, sub gives a new vector while add,
    /// scale and normalize work in place.
    /// </summary>
    public class v3d
    {
        public float vx;
        public float vy;
        public float vz;

        public v3d(float x, float y, float z)
        {
            vx = x;
            vy = y;
            vz = z;
        }

        public static v3d clone(v3d v)
        {
            return new v3d(v.vx, v.vy, v.vz);
        }

        public static v3d add(v3d a, v3d b, bool newVector = false)
        {
            v3d r = newVector ? clone(a) : a;
            r.vx += b.vx;
            r.vy += b.vy;
            r.vz += b.vz;
            return r;
        }

        public static v3d sub(v3d a, v3d b, bool newVector = true)
        {
            v3d r = newVector ? clone(a) : a;
            r.vx -= b.vx;
            r.vy -= b.vy;
            r.vz -= b.vz;
            return r;
        }

        public static v3d scale(v3d a, float s, bool newVector = false)
        {
            v3d r = newVector ? clone(a) : a;
            r.vx *= s;
            r.vy *= s;
            r.vz *= s;
            return r;
        }

        /// <summary>
        /// A zero vector stays zero.
        /// </summary>
        public static v3d normalize(v3d a, bool newVector = false)
        {
            v3d r = newVector ? clone(a) : a;
            float len = length(r);
            if (len > 0f)
            {
                r.vx /= len;
                r.vy /= len;
                r.vz /= len;
            }
            return r;
        }

        public static v3d cross(v3d a, v3d b, bool newVector)
        {
            float x = a.vy * b.vz - a.vz * b.vy;
            float y = a.vz * b.vx - a.vx * b.vz;
            float z = a.vx * b.vy - a.vy * b.vx;
            v3d r = newVector ? new v3d(0, 0, 0) : a;
            r.vx = x;
            r.vy = y;
            r.vz = z;
            return r;
        }

        public static float dot(v3d a, v3d b)
        {
            return a.vx * b.vx + a.vy * b.vy + a.vz * b.vz;
        }

        public static float length(v3d a)
        {
            return (float)Math.Sqrt(a.vx * a.vx + a.vy * a.vy + a.vz * a.vz);
        }

        public static float dist(v3d a, v3d b)
        {
            float dx = a.vx - b.vx;
            float dy = a.vy - b.vy;
            float dz = a.vz - b.vz;
            return (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        /// <summary>
        /// The distance along the ground, heights left out.
        /// </summary>
        public static float distXY(v3d a, v3d b)
        {
            float dx = a.vx - b.vx;
            float dy = a.vy - b.vy;
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }

        public static float degToRad(float degrees)
        {
            return degrees * (float)Math.PI / 180f;
        }

        /// <summary>
        /// Turns a point given relative to the attack (x toward the goal being attacked, y to the
        /// attacker's left) into pitch coordinates: the half-turn about the centre spot for a side
        /// attacking toward -x. Returns a new vector.
        /// </summary>
        public static v3d pitchPos(int goalDirection, v3d v)
        {
            return new v3d(v.vx * goalDirection, v.vy * goalDirection, v.vz);
        }
    }
}
