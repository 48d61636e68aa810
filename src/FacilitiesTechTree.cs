using System.Collections.Generic;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// Base of the facility screens: draws a tech tree of Constants.CONST_FACILITY_TECH_TREES and
    /// the levels the managed club has reached in it.
    /// </summary>
    public class FacilitiesTechTree : MonoBehaviour {
        // The screen and tree drawn last, and the row drawn for each of its unlockables.
        GameObject drawnScreen;
        int drawnTreeID;
        Dictionary<FacilityUnlockable, Transform> drawnUnlockables = new Dictionary<FacilityUnlockable, Transform>();

        /// <summary>
        /// Draws the tree into tree: each branch ("Branch0" ...) with its title and a row an
        /// unlockable with its name, tier and cost; then the levels.
        /// </summary>
        public void DrawTechTree(GameObject screen, GameObject tree, int treeID) {
            drawnScreen = screen;
            drawnTreeID = treeID;
            drawnUnlockables.Clear();
            foreach (Transform old in tree.transform) DestroyImmediate(old.gameObject);
            List<FacilityBranch> branches = Constants.CONST_FACILITY_TECH_TREES[treeID].branches;
            for (int b = 0; b < branches.Count; b++) {
                Transform branch = tree.transform.Find("Branch" + b);
                ScreenRows.SetText(branch, "Title", Translation.GetText(branches[b].nameKey));
                foreach (FacilityUnlockable unlockable in branches[b].unlockables) {
                    drawnUnlockables.Add(unlockable, ScreenRows.AddRow(branch.Find("Unlockables"), new[] { "Name", "Tier", "Cost" },
                        Translation.GetText(unlockable.nameKey), unlockable.tier.ToString(), unlockable.cost.ToString()));
                }
            }
            RedrawAllUnlockedUnlockables();
        }

        /// <summary>
        /// Shows the level reached in each unlockable drawn ("level/top level", 0 while not
        /// unlocked) and on the screen the levels built of the tree's total.
        /// </summary>
        public void RedrawAllUnlockedUnlockables() {
            foreach (KeyValuePair<FacilityUnlockable, Transform> drawn in drawnUnlockables) {
                ScreenRows.SetText(drawn.Value, "Level", Facilities.GetFacilityLevel(drawn.Key.id) + "/" + drawn.Key.maxLevel);
            }
            if (drawnScreen != null) {
                ScreenRows.SetText(drawnScreen.transform, "Levels",
                    Facilities.GetFacilityLevelsUpgraded(drawnTreeID) + "/" + Facilities.GetFacilityTotalLevels(drawnTreeID));
            }
        }

        /// <summary>
        /// Draws the screen's tree into "TreeContainer" and shows it (forceScreen 1) or the
        /// facility's own view (2); 0 swaps the two.
        /// </summary>
        protected void ShowView(int treeID, string ownView, int forceScreen) {
            GameObject tree = transform.Find("TreeContainer").gameObject;
            GameObject own = transform.Find(ownView).gameObject;
            bool showTree = forceScreen == 0 ? !tree.activeSelf : forceScreen == 1;
            tree.SetActive(showTree);
            own.SetActive(!showTree);
            DrawTechTree(gameObject, tree, treeID);
        }
    }
}
