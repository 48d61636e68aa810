using UnityEngine;

namespace cyberio {
    /// <summary>
    /// A bar of tabs with one selected tab. Marking a tab by its object is only its look.
    /// </summary>
    public class TabsBlue : MonoBehaviour {
        public int selectedIndex;

        public void TabSelected(GameObject tab) {
        }

        public void TabSelectedIndex(int index) {
            selectedIndex = index;
        }
    }
}
