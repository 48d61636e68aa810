using System;
using System.Collections.Generic;
using System.Globalization;

namespace cyberio
{
    /// <summary>
    /// The ball's flight from a kick: starting point and velocity, pulled down by gravity, slowed
    /// by friction (horizontal speed falls as e^(-(k / mass) t), kAir in flight, kGround on the
    /// grass), bouncing, and bent by curl while in its first flight. Times are from the kick.
    /// </summary>
    public class p3d
    {
        public v3d vInitPosition;
        public v3d vInitVelocity;
        /// <summary>
        /// 0.4: holdBall's worked example takes friction 0.8 over this mass as 2.
        /// </summary>
        public float mass = 0.4f;
        public float kAir = 0.1f;
        public float kGround = 0.2f;
        public float gravity = 9.81f;
        /// <summary>
        /// Sideways acceleration (pitch axes) during the first flight; null for none.
        /// </summary>
        public v3d curl;

        const float Bounce = 0.5f, BounceKeep = 0.8f, MinBounce = 1.5f;
        // the flight in pieces from each bounce: start time, point, velocity, in the air or rolling
        List<float> segT;
        List<v3d> segP;
        List<v3d> segV;
        List<bool> segAir;

        public p3d(v3d pos, v3d vel)
        {
            vInitPosition = pos;
            vInitVelocity = vel;
        }

        void build()
        {
            segT = new List<float>();
            segP = new List<v3d>();
            segV = new List<v3d>();
            segAir = new List<bool>();
            float t = 0f;
            v3d p = v3d.clone(vInitPosition);
            v3d v = v3d.clone(vInitVelocity);
            while (true)
            {
                bool air = (p.vz > 0.001f || v.vz > 0.001f) && segT.Count < 8;
                if (!air)
                {
                    p.vz = 0f;
                    v.vz = 0f;
                }
                segT.Add(t);
                segP.Add(p);
                segV.Add(v);
                segAir.Add(air);
                if (!air)
                {
                    return;
                }
                float land = (v.vz + (float)Math.Sqrt(v.vz * v.vz + 2f * gravity * p.vz)) / gravity;
                v3d lv;
                p = at(segT.Count - 1, land, out lv);
                p.vz = 0f;
                t += land;
                v = new v3d(lv.vx * BounceKeep, lv.vy * BounceKeep, -lv.vz * Bounce);
                if (v.vz < MinBounce)
                {
                    v.vz = 0f;
                }
            }
        }

        v3d at(int s, float tt, out v3d vel)
        {
            v3d p = segP[s];
            v3d v = segV[s];
            bool air = segAir[s];
            float a = (air ? kAir : kGround) / mass;
            float e = (float)Math.Exp(-a * tt);
            float f = a > 0f ? (1f - e) / a : tt;
            float cx = 0f, cy = 0f;
            if (s == 0 && air && curl != null)
            {
                cx = curl.vx;
                cy = curl.vy;
            }
            vel = new v3d(v.vx * e + cx * tt, v.vy * e + cy * tt, air ? v.vz - gravity * tt : 0f);
            return new v3d(p.vx + v.vx * f + 0.5f * cx * tt * tt, p.vy + v.vy * f + 0.5f * cy * tt * tt,
                air ? p.vz + v.vz * tt - 0.5f * gravity * tt * tt : 0f);
        }

        v3d at(float t, out v3d vel)
        {
            if (segT == null)
            {
                build();
            }
            int s = segT.Count - 1;
            while (s > 0 && segT[s] > t)
            {
                s--;
            }
            return at(s, t - segT[s], out vel);
        }

        public v3d position(float t)
        {
            v3d vel;
            return at(t, out vel);
        }

        public v3d velocity(float t)
        {
            v3d vel;
            at(t, out vel);
            return vel;
        }

        /// <summary>
        /// The same flight seen from t on, as a new projectile starting then.
        /// </summary>
        public p3d rebase(float t)
        {
            v3d vel;
            v3d pos = at(t, out vel);
            bool firstFlight = segAir[0] && (segT.Count == 1 || t < segT[1]);
            return new p3d(pos, vel) { mass = mass, kAir = kAir, kGround = kGround, gravity = gravity, curl = firstFlight ? curl : null };
        }

        /// <summary>
        /// The flight sampled every dt up to duration; also stored in the ball's posList and
        /// posListLength. stopAtRest ends the list once the ball has come to rest.
        /// </summary>
        public v3d[] genPoints(cBall ball, float duration, float dt, bool stopAtRest = true)
        {
            int n = (int)(duration / dt) + 1;
            List<v3d> pts = new List<v3d>(n);
            for (int i = 0; i < n; i++)
            {
                v3d vel;
                v3d p = at(i * dt, out vel);
                pts.Add(p);
                if (stopAtRest && i > 0 && p.vz <= 0f && vel.vx * vel.vx + vel.vy * vel.vy < 0.01f)
                {
                    break;
                }
            }
            ball.posList = pts.ToArray();
            ball.posListLength = pts.Count;
            return ball.posList;
        }

        /// <summary>
        /// The first collision of the first count points (from index start) with the posts, the
        /// bar, the goal or the pitch boundaries; null when there is none. pVel is the ball's
        /// velocity after it: off a post or the bar the ball runs back straight when hit full on,
        /// and otherwise glances on the side of the woodwork it struck (inside: into the goal).
        /// </summary>
        public static cCollisionInfo collidePoints(v3d[] pts, cBall ball, int count, bool checkGoal, float dt, int start = 0)
        {
            cMatchSetup.cDimensions dim = cMatch.instance.soccerEngine.matchSetup.dimensions;
            float len = dim.pitch.vx, wid = dim.pitch.vy, postY = dim.goal.vy, bar = dim.goal.vz;
            const float R = 0.17f;
            for (int i = Math.Max(start, 1); i < count; i++)
            {
                v3d a = pts[i - 1], b = pts[i];
                if (Math.Abs(a.vx) < len && Math.Abs(b.vx) >= len)
                {
                    cCollisionInfo info = new cCollisionInfo();
                    v3d vel = v3d.scale(v3d.sub(b, a), 1f / dt);
                    float f = (len - Math.Abs(a.vx)) / (Math.Abs(b.vx) - Math.Abs(a.vx));
                    v3d c = v3d.add(v3d.scale(v3d.sub(b, a), f), a);
                    int side = Math.Sign(b.vx);
                    float y = Math.Abs(c.vy);
                    info.t = (i - 1 + f) * dt;
                    if (c.vz < bar + R && Math.Abs(y - postY) < R)
                    {
                        info.postIndex = c.vy < 0f ? KEY.postsNear : KEY.postsFar;
                        glance(vel, (y - postY) / R, ref vel.vy, Math.Sign(c.vy));
                    }
                    else if (y < postY && Math.Abs(c.vz - bar) < R)
                    {
                        info.postIndex = KEY.postsBar;
                        glance(vel, (c.vz - bar) / R, ref vel.vz, 1);
                    }
                    else
                    {
                        info.hitBoundary = true;
                        info.boundaryInfo = new int[] { checkGoal && y < postY && c.vz < bar ? KEY.bGoal : KEY.bHigh, side };
                    }
                    if (info.postIndex >= 0)
                    {
                        c.vx = side * (len - 0.05f);
                    }
                    info.pPos = c;
                    info.pVel = vel;
                    return info;
                }
                if (Math.Abs(a.vy) < wid && Math.Abs(b.vy) >= wid)
                {
                    float f = (wid - Math.Abs(a.vy)) / (Math.Abs(b.vy) - Math.Abs(a.vy));
                    return new cCollisionInfo
                    {
                        t = (i - 1 + f) * dt, pPos = v3d.add(v3d.scale(v3d.sub(b, a), f), a), pVel = v3d.scale(v3d.sub(b, a), 1f / dt),
                        hitBoundary = true, boundaryInfo = new int[] { KEY.bLow, Math.Sign(b.vy) }
                    };
                }
            }
            return null;
        }

        // offset -1..1 across the woodwork (negative: the goal side); axis is the velocity
        // component across it and sign its outward direction
        static void glance(v3d vel, float offset, ref float axis, int sign)
        {
            if (Math.Abs(offset) < 0.35f)
            {
                vel.vx *= -0.6f;
                axis *= 0.6f;
            }
            else
            {
                vel.vx *= 0.7f;
                axis = Math.Sign(offset) * sign * Math.Abs(vel.vx) * 0.4f;
            }
        }

        /// <summary>
        /// The indices of the first count points at which a player could take the ball: up to its
        /// leaving the pitch, those low enough to reach.
        /// </summary>
        public static List<int> prunePoints(v3d[] pts, int count)
        {
            cMatchSetup.cDimensions dim = cMatch.instance.soccerEngine.matchSetup.dimensions;
            List<int> idx = new List<int>();
            for (int i = 0; i < count; i++)
            {
                if (Math.Abs(pts[i].vx) > dim.pitch.vx || Math.Abs(pts[i].vy) > dim.pitch.vy)
                {
                    break;
                }
                if (pts[i].vz <= 2.8f)
                {
                    idx.Add(i);
                }
            }
            return idx;
        }

        /// <summary>
        /// The kick from "from" that reaches "to" (at its height): at the given speed on the
        /// lowest flight that gets there (the flight of least speed when it cannot), or with speed
        /// 0 at the loft angle (radians). curl bends it to the left of its line (metres a second
        /// squared), and the aim allows for it.
        /// </summary>
        public static p3d aimAt(v3d from, v3d to, float speed, float angle, float curl, float kAir, float kGround, float gravity = 9.81f)
        {
            p3d proj = new p3d(v3d.clone(from), null) { kAir = kAir, kGround = kGround, gravity = gravity };
            float dx = to.vx - from.vx, dy = to.vy - from.vy;
            float d = (float)Math.Sqrt(dx * dx + dy * dy);
            if (curl != 0f && d > 0.01f)
            {
                proj.curl = new v3d(-dy / d * curl, dx / d * curl, 0f);
            }
            float lo = 0.02f, hi;
            if (speed <= 0f)
            {
                float tan = (float)Math.Tan(angle);
                hi = 8f;
                for (int i = 0; i < 30; i++)
                {
                    float mid = (lo + hi) * 0.5f;
                    v3d v = proj.flight(to, mid);
                    if (v.vz < tan * (float)Math.Sqrt(v.vx * v.vx + v.vy * v.vy)) lo = mid; else hi = mid;
                }
            }
            else
            {
                hi = 0.05f;
                float least = float.MaxValue;
                for (float T = 0.05f; T < 6f; T += 0.05f)
                {
                    float s = v3d.length(proj.flight(to, T));
                    if (s < least)
                    {
                        least = s;
                        hi = T;
                    }
                }
                if (least < speed)
                {
                    for (int i = 0; i < 30; i++)
                    {
                        float mid = (lo + hi) * 0.5f;
                        if (v3d.length(proj.flight(to, mid)) > speed) lo = mid; else hi = mid;
                    }
                }
            }
            proj.vInitVelocity = proj.flight(to, hi);
            return proj;
        }

        // the velocity that reaches "to" in flight time T
        v3d flight(v3d to, float T)
        {
            float a = kAir / mass;
            float f = a > 0f ? (1f - (float)Math.Exp(-a * T)) / a : T;
            float cx = curl == null ? 0f : curl.vx, cy = curl == null ? 0f : curl.vy;
            return new v3d((to.vx - vInitPosition.vx - 0.5f * cx * T * T) / f, (to.vy - vInitPosition.vy - 0.5f * cy * T * T) / f,
                (to.vz - vInitPosition.vz + 0.5f * gravity * T * T) / T);
        }

        public string serialize()
        {
            v3d c = curl ?? new v3d(0f, 0f, 0f);
            float[] values = { vInitPosition.vx, vInitPosition.vy, vInitPosition.vz, vInitVelocity.vx, vInitVelocity.vy, vInitVelocity.vz,
                mass, kAir, kGround, gravity, c.vx, c.vy };
            return string.Join(";", Array.ConvertAll(values, x => x.ToString("R", CultureInfo.InvariantCulture)));
        }

        public static p3d deserialize(string data)
        {
            float[] values = Array.ConvertAll(data.Split(';'), x => float.Parse(x, CultureInfo.InvariantCulture));
            return new p3d(new v3d(values[0], values[1], values[2]), new v3d(values[3], values[4], values[5]))
            {
                mass = values[6], kAir = values[7], kGround = values[8], gravity = values[9], curl = values[10] == 0f && values[11] == 0f ? null : new v3d(values[10], values[11], 0f)
            };
        }
    }
}
