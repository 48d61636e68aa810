namespace cyberio
{
    /// <summary>
    /// The match's fixed setup: pitch and goal sizes, the kick speed ranges, and how many of the
    /// squad start and how many sit on the bench (the squad's players[1..starting] start).
    /// </summary>
    public class cMatchSetup
    {
        public cDimensions dimensions = new cDimensions();
        public cKick kick = new cKick();
        public cPlayerSetup playerSetup;

        public cMatchSetup(int squadSize)
        {
            playerSetup = new cPlayerSetup { starting = 11, subs = squadSize - 11 };
        }

        public class cDimensions
        {
            /// <summary>
            /// Half the pitch's length (goal lines at -52 and +52) and half its width.
            /// </summary>
            public v3d pitch = new v3d(52f, 39f, 0f);
            /// <summary>
            /// Half the goal's width and the bar's height.
            /// </summary>
            public v3d goal = new v3d(0f, 3.66f, 2.44f);
        }

        /// <summary>
        /// Ball speed ranges, in metres a second: strike for driven kicks, place for placed ones.
        /// </summary>
        public class cKick
        {
            public cRange strike = new cRange(6f, 26f);
            public cRange place = new cRange(4f, 16f);
        }

        public class cPlayerSetup
        {
            public int starting;
            public int subs;
        }
    }
}
