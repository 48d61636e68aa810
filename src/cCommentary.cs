using System;
using UnityEngine;

namespace cyberio
{
    /// <summary>
    /// Turns the match's events into lines from cActionCommentary's tables, in the side's colours.
    /// </summary>
    public class cCommentary
    {
        public cMatch match;
        public Color homeColour;
        public Color awayColour;

        public cCommentary(cMatch match)
        {
            this.match = match;
        }

        public void SetupHomeAwayColours(Color home, Color away)
        {
            homeColour = home;
            awayColour = away;
        }

        /// <summary>
        /// The line due by sim time <paramref name="time"/>, or null when no new line is due.
        /// </summary>
        public cCommentaryRes updateCommentary(float time)
        {
            throw new NotImplementedException();
        }
    }
}
