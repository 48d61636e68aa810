using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The stadium editor's state: whether it is in edit mode and whether the part picker is open.
    /// The 3-D model itself is not built here.
    /// </summary>
    public class StadiumBuilderModel : MonoBehaviour {
        public bool inEditMode;
        public bool partPickerShown;

        public void HideStadiumPartPickerModal() {
            partPickerShown = false;
        }
    }
}
