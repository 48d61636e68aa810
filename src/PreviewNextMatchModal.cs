using System;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The scout report on the next opponent, drawn into its modal.
    /// </summary>
    public class PreviewNextMatchModal : MonoBehaviour {
        public void DrawNextMatchPreview(short oppID, object[] Params) {
            throw new NotImplementedException();
        }
    }
}
