using System;

namespace cyberio {
    /// <summary>
    /// The managed club's facilities: the unlockables of Constants.CONST_FACILITY_TECH_TREES and
    /// the level reached in each (ManagedClub.FacilityLevels, 0 for one not yet built).
    /// </summary>
    public static class Facilities {
        /// <summary>
        /// Facility effects the game applies.
        /// </summary>
        public enum FacilitiesType {
            CLUB_SUPPORTERS,
            SCOUT_REFERRAL_SCHEME,
            INJURY_PREVENTION
        }

        /// <summary>
        /// The tech trees, as keyed in Constants.CONST_FACILITY_TECH_TREES.
        /// </summary>
        public enum FaciltyTypes {
            stadium = 0,
            youth = 1,
            training = 2,
            scouting = 4
        }

        /// <summary>
        /// The level the managed club has reached in that unlockable.
        /// </summary>
        public static int GetFacilityLevel(int unlockableid) {
            ManagedClub club = Game.instance.ManagedClub[Game.instance.g_currUser];
            int level;
            return club.FacilityLevels.TryGetValue(unlockableid, out level) ? level : 0;
        }

        /// <summary>
        /// The level (0 to 3) of the facility behind that effect: the stadium's accessibility for
        /// the supporters, the scouts' continental network for referrals, the medical centre for
        /// injuries.
        /// </summary>
        public static int GetFacilityLevel(FacilitiesType type) {
            return GetFacilityLevel(new[] { 63, 76, 62 }[(int)type]);
        }

        /// <summary>
        /// The multiplier (1 for none) the club's facilities give that effect: 5% a level.
        /// </summary>
        public static float GetFacilityBoost(FacilitiesType type) {
            return 1f + 0.05f * GetFacilityLevel(type);
        }

        /// <summary>
        /// The facility's name, by its tech tree id (a FaciltyTypes value).
        /// </summary>
        public static string GetFaciityName(int facilityid) {
            return Translation.GetText(((FaciltyTypes)facilityid) == FaciltyTypes.youth ? "youth-academy" : ((FaciltyTypes)facilityid).ToString());
        }

        /// <summary>
        /// The levels the managed club has built, over all the tree's unlockables.
        /// </summary>
        public static int GetFacilityLevelsUpgraded(int facilityid) {
            int levels = 0;
            foreach (FacilityBranch branch in Constants.CONST_FACILITY_TECH_TREES[facilityid].branches)
                foreach (FacilityUnlockable unlockable in branch.unlockables)
                    levels += Math.Min(GetFacilityLevel(unlockable.id), unlockable.maxLevel);
            return levels;
        }

        /// <summary>
        /// The levels there are to build in the tree: its unlockables' top levels added up.
        /// </summary>
        public static int GetFacilityTotalLevels(int facilityid) {
            int levels = 0;
            foreach (FacilityBranch branch in Constants.CONST_FACILITY_TECH_TREES[facilityid].branches)
                foreach (FacilityUnlockable unlockable in branch.unlockables)
                    levels += unlockable.maxLevel;
            return levels;
        }

        /// <summary>
        /// Every unlockable back to level 0; the club points spent on its levels (its cost a level) come back.
        /// </summary>
        public static void ResetFacilities() {
            foreach (FacilityTree tree in Constants.CONST_FACILITY_TECH_TREES.Values)
                foreach (FacilityBranch branch in tree.branches)
                    foreach (FacilityUnlockable unlockable in branch.unlockables)
                        Game.instance.AddClubPoints(unlockable.cost * Math.Min(GetFacilityLevel(unlockable.id), unlockable.maxLevel));
            Game.instance.ManagedClub[Game.instance.g_currUser].FacilityLevels.Clear();
        }
    }
}
