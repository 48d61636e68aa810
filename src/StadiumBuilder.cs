using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The stadium editor's view; switches the model in and out of edit mode.
    /// </summary>
    public class StadiumBuilder : MonoBehaviour {
        public void ToggleEditScreen() {
            StadiumBuilderModel model = GetComponentInChildren<StadiumBuilderModel>(true);
            model.inEditMode = !model.inEditMode;
        }
    }
}
