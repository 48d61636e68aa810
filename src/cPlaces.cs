namespace cyberio
{
    /// <summary>
    /// Marked places of the pitch, per end: index 0 the end at -x, index 1 the end at +x. The
    /// posts of both goals are given with the front post at -y and the back post at +y.
    /// </summary>
    public class cPlaces
    {
        public cRect[] penaltyArea;
        public v3d[] frontPost;
        public v3d[] backPost;

        public cPlaces(cMatchSetup.cDimensions dimensions)
        {
            float goalLine = dimensions.pitch.vx;
            float postY = dimensions.goal.vy;
            const float areaDepth = 16.5f;
            const float areaHalfWidth = 20.16f;
            penaltyArea = new cRect[]
            {
                new cRect(new v3d(-goalLine, areaHalfWidth, 0f), new v3d(-goalLine + areaDepth, -areaHalfWidth, 0f)),
                new cRect(new v3d(goalLine - areaDepth, areaHalfWidth, 0f), new v3d(goalLine, -areaHalfWidth, 0f))
            };
            frontPost = new v3d[] { new v3d(-goalLine, -postY, 0f), new v3d(goalLine, -postY, 0f) };
            backPost = new v3d[] { new v3d(-goalLine, postY, 0f), new v3d(goalLine, postY, 0f) };
        }
    }
}
