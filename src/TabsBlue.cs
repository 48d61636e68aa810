using UnityEngine;

namespace cyberio {
    /// <summary>
    /// A bar of tabs with one selected tab.
    /// </summary>
    public class TabsBlue : MonoBehaviour {
        public GameObject selectedTab;
        public int selectedIndex;

        public void TabSelected(GameObject tab) {
            selectedTab = tab;
        }

        public void TabSelectedIndex(int index) {
            selectedIndex = index;
        }
    }
}
