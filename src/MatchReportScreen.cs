using System;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The match report (screen MATCH_REPORT): score, scorers and cards of a fixture.
    /// </summary>
    public class MatchReportScreen : MonoBehaviour {
        public void DrawMatchReport(Fixture fixture) {
            throw new NotImplementedException();
        }
    }
}
