using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The stadium editor's state: whether it is in edit mode. The 3-D model and its part picker
    /// are not built here.
    /// </summary>
    public class StadiumBuilderModel : MonoBehaviour {
        public bool inEditMode;

        public void HideStadiumPartPickerModal() {
        }
    }
}
