using System;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The match preview (screen MATCH_PREVIEW) of the managed club's next fixture.
    /// </summary>
    public class MatchPreviewScreen : MonoBehaviour {
        public void DrawMatchPreview() {
            throw new NotImplementedException();
        }
    }
}
