using System;
using System.Collections.Generic;

namespace cyberio
{
    /// <summary>
    /// A player's path from the start of the current engine state, in sections: each starts at its
    /// time, point and velocity and runs straight on, or slows at its deceleration until at rest.
    /// stop is the time (from the state start) until which the run keeps the player busy.
    /// </summary>
    public class cRun
    {
        public float stop;

        class Section
        {
            public float t;
            public v3d p;
            public v3d v;
            public float decel;
        }

        List<Section> sections = new List<Section>();

        public cRun(v3d pos, v3d vel)
        {
            sections.Add(new Section { p = v3d.clone(pos), v = v3d.clone(vel) });
        }

        static Section at(cRun run, float t)
        {
            int i = run.sections.Count - 1;
            while (i > 0 && run.sections[i].t > t)
            {
                i--;
            }
            return run.sections[i];
        }

        public static v3d pos(cRun run, float t)
        {
            Section s = at(run, t);
            float tt = t - s.t;
            if (s.decel > 0f)
            {
                float speed = v3d.length(s.v);
                float te = speed > 0f ? Math.Min(tt, speed / s.decel) : 0f;
                tt = speed > 0f ? te - 0.5f * s.decel * te * te / speed : 0f;
            }
            return v3d.add(v3d.scale(s.v, tt, true), s.p);
        }

        public static v3d vel(cRun run, float t)
        {
            Section s = at(run, t);
            if (s.decel <= 0f)
            {
                return v3d.clone(s.v);
            }
            float speed = v3d.length(s.v);
            return v3d.scale(s.v, speed > 0f ? Math.Max(0f, speed - s.decel * (t - s.t)) / speed : 0f, true);
        }

        /// <summary>
        /// Brings the run to rest from its start with the given deceleration.
        /// </summary>
        public static void slowToStop(cRun run, float deceleration)
        {
            run.sections.RemoveRange(1, run.sections.Count - 1);
            run.sections[0].decel = deceleration;
            run.stop = v3d.length(run.sections[0].v) / deceleration;
        }

        /// <summary>
        /// A new run from pos with vel that slows to rest with the given deceleration.
        /// </summary>
        public static cRun runToStop(v3d pos, v3d vel, float deceleration)
        {
            cRun run = new cRun(pos, vel);
            slowToStop(run, deceleration);
            return run;
        }

        /// <summary>
        /// Continues the run from time t at pos with vel, in place of what followed t.
        /// </summary>
        public static void addSection(cRun run, float t, v3d pos, v3d vel)
        {
            run.sections.RemoveAll(s => s.t >= t && s != run.sections[0]);
            run.sections.Add(new Section { t = t, p = v3d.clone(pos), v = v3d.clone(vel) });
        }

        /// <summary>
        /// A straight run from "from" to "to" at speed (taking at least a twentieth of a second),
        /// leaving after wait; stop is the arrival.
        /// </summary>
        public static cRun line(v3d from, v3d to, float speed, float wait)
        {
            cRun run = new cRun(from, new v3d(0f, 0f, 0f));
            v3d d = new v3d(to.vx - from.vx, to.vy - from.vy, 0f);
            float time = Math.Max(0.05f, v3d.length(d) / speed);
            run.sections.Add(new Section { t = wait, p = v3d.clone(from), v = v3d.scale(d, 1f / time) });
            run.sections.Add(new Section { t = wait + time, p = new v3d(to.vx, to.vy, from.vz), v = new v3d(0f, 0f, 0f) });
            run.stop = wait + time;
            return run;
        }

        /// <summary>
        /// The same run seen from t on, as a run starting then (a player standing still keeps his).
        /// </summary>
        public static cRun rebase(cRun run, float t)
        {
            Section last = run.sections[run.sections.Count - 1];
            if (last.t <= 0f && last.v.vx == 0f && last.v.vy == 0f && run.stop <= 0f)
            {
                return run;
            }
            cRun rebased = new cRun(pos(run, t), vel(run, t));
            rebased.sections[0].decel = at(run, t).decel;
            foreach (Section s in run.sections)
            {
                if (s.t > t)
                {
                    rebased.sections.Add(new Section { t = s.t - t, p = s.p, v = s.v, decel = s.decel });
                }
            }
            rebased.stop = Math.Max(0f, run.stop - t);
            return rebased;
        }
    }
}
