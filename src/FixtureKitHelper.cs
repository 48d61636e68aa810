using UnityEngine;

namespace cyberio
{
    /// <summary>
    /// Picks the kits the two sides wear: the home side its home kit, the away side its home kit
    /// unless that clashes with the home side's main colour, then its away kit.
    /// </summary>
    public class FixtureKitHelper
    {
        /// <summary>
        /// Main colours closer than this (distance in RGB) clash.
        /// </summary>
        const float clashDistance = 0.3f;

        public Color homeColour1;
        public Color homeColour2;
        public Color awayColour1;
        public Color awayColour2;

        public void SetFixtureKits(Color homeColour1, Color homeColour2, Color awayHomeColour1, Color awayHomeColour2, Color awayColour1, Color awayColour2)
        {
            this.homeColour1 = homeColour1;
            this.homeColour2 = homeColour2;
            bool awayWearsAwayKit = ColourDistance(homeColour1, awayHomeColour1) < clashDistance;
            this.awayColour1 = awayWearsAwayKit ? awayColour1 : awayHomeColour1;
            this.awayColour2 = awayWearsAwayKit ? awayColour2 : awayHomeColour2;
        }

        /// <summary>
        /// The kits' cut: drawing only, nothing to draw here.
        /// </summary>
        public void SetKitStyle(ClubKitStyle homeKitStyle, ClubKitStyle awayHomeKitStyle, ClubKitStyle awayKitStyle)
        {
        }

        /// <summary>
        /// The kit colours of a kind of figure, main colour first. Goalkeepers and officials wear
        /// fixed colours.
        /// </summary>
        public Color[] GetColourUsingPlayerType(PitchPlayerType type)
        {
            switch (type)
            {
                case PitchPlayerType.HOME_OUTFIELD:
                    return new Color[] { homeColour1, homeColour2 };
                case PitchPlayerType.AWAY_OUTFIELD:
                    return new Color[] { awayColour1, awayColour2 };
                case PitchPlayerType.HOME_GOALKEEPER:
                    return new Color[] { new Color(0.1f, 0.6f, 0.2f, 1f), new Color(0f, 0f, 0f, 1f) };
                case PitchPlayerType.AWAY_GOALKEEPER:
                    return new Color[] { new Color(0.9f, 0.8f, 0.1f, 1f), new Color(0f, 0f, 0f, 1f) };
                case PitchPlayerType.REFEREE:
                    return new Color[] { new Color(0f, 0f, 0f, 1f), new Color(1f, 1f, 1f, 1f) };
                default:
                    return new Color[] { new Color(1f, 1f, 1f, 1f), new Color(0.2f, 0.3f, 0.8f, 1f) };
            }
        }

        static float ColourDistance(Color a, Color b)
        {
            float dr = a.r - b.r;
            float dg = a.g - b.g;
            float db = a.b - b.b;
            return (float)System.Math.Sqrt(dr * dr + dg * dg + db * db);
        }
    }
}
