/*
 * Holds game-wide values in one static partial class. It has two methods that build fresh arrays
 * of player position bits and player description codes, a few compile-time constants, many public
 * static fields filled elsewhere in the class, screen id constants, and a map from screen id to
 * title text key. Nothing here has per-instance state: every field is shared by all code in the
 * program, and any caller can reassign the non-const fields. ScreenNames is built by a field
 * initializer, so its entries exist before the static constructor body runs.
 */
using System.Collections.Generic;
using UnityEngine;

namespace cyberio {
/// <summary>
/// Constants static class, used for storing commonly accessed values
/// </summary>
public static partial class Constants {

    /// <summary>
    /// Returns a array with all player positions
    /// </summary>
    public static int[] GetAllPlayerPositions() {
        // Sixteen single-bit values, bits 0 through 15, so a set of positions packs into one int
        // and is tested with a bitwise AND. For example, 96 holds positions 32 and 64, and 96 &
        // 65408 is 0, so neither position falls in the attacking mask, while 128 & 65408 is 128. A
        // new array is built on each call, so callers may change it freely.
        return new int[]{1, 2, 4, 8, 16, 32, 64, 128, 256, 512, 1024, 2048, 4096, 8192, 16384, 32768};
    }

    /// <summary>
    /// Returns a array with all player descriptions
    /// </summary>
    public static byte[] GetAllPlayerDescriptions() {
        // Twenty-one codes that are not contiguous (3–9, 15–19, 26 and 30–39 are absent), so a
        // code's place in this array is not the code itself. As with positions, each call returns
        // a new array.
        return new byte[]{1, 2, 10, 11, 12, 13, 14, 20, 21, 22, 23, 24, 25, 27, 28, 29, 40, 41, 42, 43, 44};
    }

    // Constants that the static constructor (Constants.StaticConstructor.cs) reads while it builds its tables.
    // Position bits 7 to 15, the positions above the DefensivePosMask bits 0 to 6.
    public const int CONST_TRANSFERPROFILE_ATTACKING_POSITION_MASK = 65408;
    // Stadium data ids of the tournament's final and play-off venues.
    public const int INTERNATIONAL_FINAL_STADIUM = 282;
    public const int INTERNATIONAL_PLAYOFF_STADIUM = 280;

    // Set by the static constructor in Constants.StaticConstructor.cs.
    public static string ASSET_BUNDLE_BUILD_TYPE;
    /// <summary>
    /// These flags are plain static fields, not const, so they are read at run time, default to
    /// false until assigned, and can be changed by any code.
    /// </summary>
    public static bool CYBERIO;
    public static bool ZULU_MODE;
    public static bool LIVE_SCORES_ENABLED;
    public static bool NEW_CUPS_ENABLED;
    public static bool INTERNATIONAL_ENABLED;
    public static bool INTERNATIONAL_BETA_MODE;
    public static bool CYBERIO_BETA_MODE;
    /// <summary>
    /// Keyed by string; the Dictionary indexer throws KeyNotFoundException for an absent key, so
    /// TryGetValue is the way to probe for a code that may not be listed.
    /// </summary>
    public static Dictionary<string, string> AVAILABLE_LANGUAGES;
    public static Dictionary<string, string> DEFAULT_LANGUAGE;
    public static Dictionary<short, string> CONST_CURRENCY_SYMBOLS;
    public static Dictionary<short, double> CONST_CURRENCY_CONVERSION;
    public static int CONST_GAME_START_YEAR;
    public static int CONST_MAX_NUM_COUNTRIES_SELECTABLE;
    public static string ASSET_BUNDLE_LATEST_VERSION_MATCH_SCENE_SM18;
    public static string ASSET_BUNDLE_LATEST_VERSION_GENERATED_SCENE_SM18;
    public static string ASSET_BUNDLE_LATEST_VERSION_PREFABS_SM18;
    public static string ASSET_BUNDLE_LATEST_VERSION_PREFABS_CYBERIO;
    public static string ASSET_BUNDLE_LATEST_VERSION_MATCH_SCENE_CYBERIO;
    public static string ASSET_BUNDLE_LATEST_VERSION_GENERATED_SCENE_CYBERIO;
    /// <summary>
    /// Entries are short, so each value must stay within -32768 to 32767.
    /// </summary>
    public static short[] CONST_MANAGER_LEVEL_POINTS;
    public static Dictionary<int, ManagerLevelReward> CONST_MANAGER_LEVEL_REWARDS;
    public static ManagerPointAward CONST_MANAGER_REWARD_WIN_MATCH;
    public static ManagerPointAward CONST_MANAGER_REWARD_WON_TROPHY;
    /// <summary>
    /// These two masks are runtime fields, separate from the compile-time
    /// CONST_TRANSFERPROFILE_ATTACKING_POSITION_MASK above; nothing here ties AttackingPosMask to
    /// that value.
    /// </summary>
    public static int DefensivePosMask;
    public static int AttackingPosMask;
    public static int[] outfieldPos;
    public static byte[] CONST_FIXTURE_HOURS;
    public static int[] CONST_CONTINENTAL_CUP_PRIZE_MONEY;
    public static double[] CONST_CONTINENTAL_CUP_PRIZE_MONEY_CHAMPIONS;
    public static Dictionary<string, int> CONST_CONTINENTAL_CUP_PRIZE_INDEX_CHAMPIONS;
    public static double[] CONST_CONTINENTAL_CUP_PRIZE_MONEY_EUROPA;
    public static Dictionary<string, int> CONST_CONTINENTAL_CUP_PRIZE_INDEX_EUROPA;
    public static double[] CONST_CONTINENTAL_CUP_PRIZE_MONEY_COPA_LIB;
    public static Dictionary<string, int> CONST_CONTINENTAL_CUP_PRIZE_INDEX_COPA_LIB;
    public static double[] CONST_CONTINENTAL_CUP_PRIZE_MONEY_AFC;
    public static Dictionary<string, int> CONST_CONTINENTAL_CUP_PRIZE_INDEX_AFC;
    public static double[] CONST_CONTINENTAL_CUP_PRIZE_MONEY_COPA_SUD;
    public static Dictionary<string, int> CONST_CONTINENTAL_CUP_PRIZE_INDEX_COPA_SUD;
    public static string[] CONST_RATING_BANDING_NAMES;
    public static List<string> CONST_19_REQUIRED_FOLDERS;
    public static List<string> CONST_19_DIRECTORY_LIST;
    public static Dictionary<byte, byte> CONST_POTENTIAL_RATING_ALLOCATION_GUIDE;
    public static List<string> CONST_EXTRA_CUP_COUNTRY_CODES;
    public static List<byte> CONST_FACILITY_TRAINING_GROUND_LIST;
    public static Dictionary<byte, List<string>> CONST_CL_QUALIFIER_NATIONS;
    public static Dictionary<byte, List<string>> CONST_CL_AUTO_QUALIFY;
    public static Dictionary<byte, List<string>> CONST_CL_AUTO_PLAYOFF;
    public static Dictionary<short, List<string>> CONST_EL_AUTO_QUALIFY;
    public static Dictionary<short, List<string>> CONST_EL_QUALIFIER_NATIONS;
    public static Dictionary<short, List<string>> CONST_EL_AUTO_PLAYOFF;
    public static Dictionary<string, byte> CONST_COPA_LIB_GROUPS;
    public static Dictionary<string, byte> CONST_COPA_SUB_GROUPS;
    public static Dictionary<string, byte> CONST_ASIAN_CHAMP_GROUPS;
    public static Dictionary<int, FacilityTree> CONST_FACILITY_TECH_TREES;
    /// <summary>
    /// Three levels of jagged arrays per byte key, so each inner row may have its own length;
    /// callers should check lengths rather than assume a rectangular shape.
    /// </summary>
    public static Dictionary<byte, byte[][][]> CONST_PLAYER_DECLINE_AGE_DATA;
    /// <summary>
    /// Jagged short arrays; each row is its own array and rows can differ in length, and the same
    /// holds for the win and must-win tables that follow.
    /// </summary>
    public static short[][] g_team_aims_drawok;
    public static short[][] g_team_aims_win;
    public static short[][] g_team_aims_mustwin;
    /// <summary>
    /// Color32 holds one byte per channel, 0 to 255, for red, green, blue and alpha.
    /// </summary>
    public static Color32 selectedBackgroundColour;
    public static Color32 unselectedBackgroundColour;
    public static Color32 attributeRedColour;
    public static Color32 attributeOrangeColour;
    public static Color32 attributeYellowColour;
    public static Color32 attributeGreenColour;
    public static Color32 attributeDarkGreenColour;
    public static Color32 attributeGreyColour;
    public static List<string> g_countrydata_playable_list;
    public static Dictionary<int, List<int>> INTERNATIONAL_GROUP_DATES;
    public static List<int> INTERNATIONAL_LAST16_DATES;
    public static List<int> INTERNATIONAL_QUARTER_DATES;
    public static List<int> INTERNATIONAL_SEMI_DATES;
    public static List<int> INTERNATIONAL_FRIENDLY_DATES;
    public static List<int> INTERNATIONAL_STADIUMS;
    public static List<int> INTERNATIONAL_RESTRICTED_CLUBS;
    /// <summary>
    /// Shared mutable flags; being static, one value serves the whole program, so a change made by
    /// one caller is seen by all.
    /// </summary>
    public static bool runOnce;
    public static bool isGameLoading;
    public static List<string> CONST_ERRORS_TO_IGNORE;
    public static Dictionary<byte, CupTypeData> CUP_DATA_ID_MAP;

    /// <summary>
    /// Screen ids, the same numbers as UI.Screens, enScreens and UIScreenConstants.
    /// </summary>
    public static class Screens {
        /// <summary>
        /// Ids are not contiguous: 26–34, 37–39, 42, 44, 46 and 48 have no name here. As const
        /// values they are copied into each call site at compile time, so changing one needs every
        /// user rebuilt.
        /// </summary>
        public const int CLUB_FINANCES = 1;
        public const int CUP_TABLES = 2;
        public const int CONTINENTAL_COMP = 3;
        public const int CLUB_OVERVIEW = 4;
        public const int WORLD_SEARCH = 5;
        public const int CLUB_SEARCH = 6;
        public const int CLUB_LIST = 7;
        public const int SHOP = 8;
        public const int SQUAD = 9;
        public const int PLAYER_COMPRARE = 10;
        public const int CLUB_FIXTURES = 11;
        public const int LEAGUE_TABLES = 12;
        public const int TRAINING = 13;
        public const int TACTICS = 14;
        public const int MANAGERS = 15;
        public const int COACH_PROFILE = 16;
        public const int MEDICAL = 17;
        public const int FACILITIES_MENU = 18;
        public const int MATCHDAY_RESULTS_FIXTURES = 19;
        public const int SCOUTING = 20;
        public const int UNMANAGED_SQUAD = 21;
        public const int UNMANAGED_CLUB_OVERVIEW = 22;
        public const int UNMANAGED_CLUB_SCHEDULE = 23;
        public const int UNMANAGED_CLUB_TRANSFERS = 24;
        public const int UNMANAGED_STADIUM = 25;
        public const int MATCH_PREVIEW = 35;
        public const int CUP_DRAW = 36;
        public const int CLUB_TRANSFERS = 40;
        public const int YOUTH = 41;
        public const int STADIUM = 43;
        public const int CLUB_FACILITIES = 45;
        public const int TRANSFER_MANAGER = 47;
        public const int MATCH_REPORT = 49;
        /// <summary>
        /// ScreenNames below also keys the literal 51 and two ids from other classes. Its
        /// collection initializer adds each key with Add, so if UI.Screens.PLAYOFF_TREE or
        /// UIScreenConstants.xpScreen equals an id already listed, initializing Constants fails
        /// with a TypeInitializationException. Several screens share a text key, such as "squad"
        /// for both SQUAD and UNMANAGED_SQUAD, so a key does not identify one screen.
        /// </summary>
        public const int SEARCH_CLUB = 50;
    }

    /// <summary>
    /// Screen id to the text key of its page title.
    /// </summary>
    public static Dictionary<int, string> ScreenNames = new Dictionary<int, string> {
        {Screens.CLUB_FINANCES, "finances"},
        {Screens.CUP_TABLES, "cups"},
        {Screens.CONTINENTAL_COMP, "continental"},
        {Screens.CLUB_OVERVIEW, "home"},
        {Screens.WORLD_SEARCH, "world-search"},
        {Screens.CLUB_SEARCH, "player-search"},
        {Screens.CLUB_LIST, "club-search-results"},
        {Screens.SHOP, "shop"},
        {Screens.SQUAD, "squad"},
        {Screens.PLAYER_COMPRARE, "player-compare"},
        {Screens.CLUB_FIXTURES, "schedule"},
        {Screens.LEAGUE_TABLES, "league-tables"},
        {Screens.TRAINING, "training"},
        {Screens.TACTICS, "tactics"},
        {Screens.MANAGERS, "manager"},
        {Screens.COACH_PROFILE, "coach-profile"},
        {Screens.MEDICAL, "medical"},
        {Screens.FACILITIES_MENU, "facilities"},
        {Screens.MATCHDAY_RESULTS_FIXTURES, "fixtures"},
        {Screens.SCOUTING, "scouting"},
        {Screens.UNMANAGED_SQUAD, "squad"},
        {Screens.UNMANAGED_CLUB_OVERVIEW, "club"},
        {Screens.UNMANAGED_CLUB_SCHEDULE, "schedule"},
        {Screens.UNMANAGED_CLUB_TRANSFERS, "transfers"},
        {Screens.UNMANAGED_STADIUM, "stadium"},
        {UI.Screens.PLAYOFF_TREE, "playoffs"},
        {(int)UIScreenConstants.xpScreen, "manager-points"},
        {Screens.MATCH_PREVIEW, "match-preview"},
        {Screens.CUP_DRAW, "draw"},
        {Screens.CLUB_TRANSFERS, "club-transfers"},
        {Screens.YOUTH, "youth-players"},
        {Screens.STADIUM, "stadium"},
        {Screens.CLUB_FACILITIES, "facilities"},
        {Screens.TRANSFER_MANAGER, "transfers"},
        {Screens.MATCH_REPORT, "match-report"},
        {Screens.SEARCH_CLUB, "club-search"},
        {51, "community-page-heading"}
    };

    /// <summary>
    /// Values follow declaration order, SIDE_BAR 0 to MODAL_CONTROLLER 3, so inserting or
    /// reordering members changes the number of every member after that point.
    /// </summary>
    public enum OverlayElement {
        SIDE_BAR,
        TOP_BAR,
        BOTTOM_BAR,
        MODAL_CONTROLLER
    }

    /// <summary>
    /// A single member whose underlying value is 0, the same as default(ScreenBottomBars).
    /// </summary>
    public enum ScreenBottomBars {
        UNMANAGED_CLUB_BOTTOM_BAR
    }
}

}
