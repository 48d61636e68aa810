/*
 * Assigns the static settings of the partial Constants class in one static constructor, so every
 * table is fully built the first time any Constants member is touched. It sets build flags and
 * language choices, then the money, manager progression, qualification and prize lookup tables,
 * the facility upgrade trees, the player age tables, UI colours, tournament timestamps and cup id
 * mappings. The tables are linked by shared keys rather than object references. Index dictionaries
 * point into prize arrays, DEFAULT_LANGUAGE values are keys of AVAILABLE_LANGUAGES, and currency
 * ids key both the symbol and the conversion maps. The only values read from other members are the
 * attacking position mask and the two international stadium ids; any initializers on those
 * declarations run before this body.
 */
using System.Collections.Generic;
using Tacticsoft;
using UnityEngine;
using SM18;
using SM18.UI;
using SM18.UI.Match;
using SmoothMoves;
using UnityEngine.SceneManagement;
using System.Security.Cryptography;
namespace cyberio
{
    public static partial class Constants
    {
        /// <summary>
        /// Runs once, before the first use of any Constants static member and after every static
        /// field initializer of the partial class, so each assignment below replaces whatever a
        /// declaration had set. Dictionary collection initializers call Add, so a repeated key in
        /// any table below throws ArgumentException. The runtime then wraps that in
        /// TypeInitializationException, and every later access to any Constants member fails the
        /// same way, not just the broken table. Keep keys unique when editing.
        /// </summary>
        static Constants()
        {
            // Assigned unconditionally with no conditional compilation around it, so this value is
            // the same whatever platform the assembly runs on; switching targets means editing
            // this literal.
            ASSET_BUNDLE_BUILD_TYPE = "Android";
            // These switches are assigned in a constructor, which C# forbids for const members, so
            // each is a static field. CYBERIO, LIVE_SCORES_ENABLED and NEW_CUPS_ENABLED start on,
            // and ZULU_MODE starts off. No preprocessor branches are involved, so every build
            // carries exactly these starting values.
            CYBERIO = true;
            ZULU_MODE = false;
            LIVE_SCORES_ENABLED = true;
            NEW_CUPS_ENABLED = true;
            INTERNATIONAL_ENABLED = false;   //set to false for publishing
            INTERNATIONAL_BETA_MODE = false; //set to true for international beta mode
            CYBERIO_BETA_MODE = false;
					 
            // Maps each locale code to that language's name written in its own script, so the
            // values are already in display form and need no translation lookup. There are eight
            // entries, and the keys use an underscore form such as "zh_CN". Reading a missing code
            // through the indexer throws KeyNotFoundException, while TryGetValue returns false.
            AVAILABLE_LANGUAGES = new Dictionary<string, string>() { 
                { "en_EN", "English" },
                { "ar_EG", "العربية" }, 
                { "zh_CN", "中文 (简体)" },
                { "zh_TW", "中文 (繁體)" },
                { "ja_JP", "日本語" },
                { "ko_KR", "한국어" },
                { "ru_RU", "русский" },
                { "th_TH", "ภาษาไทย" }
            };
            // Maps a language name, plus the fallback key "default", to a locale code. Every value
            // here is a key of AVAILABLE_LANGUAGES. "Chinese" and "ChineseSimplified" both give
            // zh_CN, so the map is many-to-one and can't be inverted without loss. A name with no
            // entry has no mapping of its own, and the "default" entry gives en_EN. Adding a
            // language means adding it to both tables.
            DEFAULT_LANGUAGE = new Dictionary<string, string>() {
                { "default", "en_EN" },
                { "Arabic", "ar_EG" }, 
                { "Chinese", "zh_CN" },
                { "ChineseSimplified", "zh_CN" },
                { "ChineseTraditional", "zh_TW" },
                { "Japanese", "ja_JP" },
                { "Korean", "ko_KR" },
                { "Russian", "ru_RU" },
                { "Thai", "th_TH" }
            };
            // Currency symbols keyed by a short id from 1 to 3. The same ids key
            // CONST_CURRENCY_CONVERSION below, so a new currency needs an entry in both maps or
            // one lookup will miss. Because the key type is short, integer literals convert
            // implicitly, but an int variable must be cast before indexing.
            CONST_CURRENCY_SYMBOLS = new Dictionary<short, string>()
            {
                  {1, "£"},
                  {2, "€"},
                  {3, "$"}
            };
            // Multipliers relative to id 1, whose factor is 1.0. Scaling 100 by id 2 gives 110,
            // and by id 3 gives 130. The factors are doubles, so products are not exact decimals:
            // 1.1 × 3 evaluates to 3.3000000000000003. Showing such a result as money needs
            // rounding or formatting.
            CONST_CURRENCY_CONVERSION = new Dictionary<short, double>()
            {
                {1, 1.0},
                {2, 1.1},
                {3, 1.3}
            };

            // The starting year is a plain int. Any year or season offset computed from it moves
            // by the same amount if this literal changes.
            CONST_GAME_START_YEAR = 2018;
            // Caps the selection at four countries. The playable list further down has 33 codes,
            // so a selection is always a small subset of it.
            CONST_MAX_NUM_COUNTRIES_SELECTABLE = 4;


            // All six asset bundle version fields start as null. Assigning null here also
            // overrides any initializer on their declarations, so code that reads them before
            // something else fills them in has to handle null.
            ASSET_BUNDLE_LATEST_VERSION_MATCH_SCENE_SM18 = null;
            ASSET_BUNDLE_LATEST_VERSION_GENERATED_SCENE_SM18 = null;
            ASSET_BUNDLE_LATEST_VERSION_PREFABS_SM18 = null;
            ASSET_BUNDLE_LATEST_VERSION_PREFABS_CYBERIO = null;
            ASSET_BUNDLE_LATEST_VERSION_MATCH_SCENE_CYBERIO = null;
            ASSET_BUNDLE_LATEST_VERSION_GENERATED_SCENE_CYBERIO = null;

            // Ten ascending thresholds starting at 0: 0, 100, 250, 500, 750, 1000, 1500, 2000,
            // 2500, 3000. The step grows from 100 to 500. The count of ten matches the reward keys
            // 1 to 10 below, so array index i lines up with reward key i + 1, and adding a level
            // means extending both tables. The elements are short, so a threshold above 32767
            // would not compile.
            CONST_MANAGER_LEVEL_POINTS = new short[] { 0, 100, 250, 500, 750, 1000, 1500, 2000, 2500, 3000 };



            // Rewards keyed 1 to 10, not 0 to 9, so a zero-based level index needs +1 before
            // lookup, and keys 0 or 11 throw through the indexer. Cash is 0 at every level.
            // Credits run 0, then 25 four times, 50 four times and 100, totalling 400 over all
            // levels. Club points run 5, 5, 5, 10, 10, 15, 15, 20, 20, 25, totalling 130.
            CONST_MANAGER_LEVEL_REWARDS = new Dictionary<int, ManagerLevelReward>{
                {1, new ManagerLevelReward{ClubPoints = 5, Cash = 0, Credits = 0}},
                {2, new ManagerLevelReward{ClubPoints = 5, Cash = 0, Credits = 25}},
                {3, new ManagerLevelReward{ClubPoints = 5, Cash = 0, Credits = 25}},
                {4, new ManagerLevelReward{ClubPoints = 10, Cash = 0, Credits = 25}},
                {5, new ManagerLevelReward{ClubPoints = 10, Cash = 0, Credits = 25}},
                {6, new ManagerLevelReward{ClubPoints = 15, Cash = 0, Credits = 50}},
                {7, new ManagerLevelReward{ClubPoints = 15, Cash = 0, Credits = 50}},
                {8, new ManagerLevelReward{ClubPoints = 20, Cash = 0, Credits = 50}},
                {9, new ManagerLevelReward{ClubPoints = 20, Cash = 0, Credits = 50}},
                {10, new ManagerLevelReward{ClubPoints = 25, Cash = 0, Credits = 100}}

            };

            // A match win is worth 25 manager points. ReasonTextKey holds a key string such as
            // "won-game", not a number or enum.
            CONST_MANAGER_REWARD_WIN_MATCH = new ManagerPointAward
            {
                ReasonTextKey = "won-game",
                ManagerPoints = 25
            };
            // A trophy is worth 100 manager points, four times a match win. Measured against
            // CONST_MANAGER_LEVEL_POINTS, one trophy alone covers the whole 0 to 100 step.
            CONST_MANAGER_REWARD_WON_TROPHY = new ManagerPointAward
            {
                ReasonTextKey = "CompetitionWinners",
                ManagerPoints = 100
            };

          
            // A mask with the low seven bits set: 127 is binary 1111111, bits 0 to 6. Compared
            // with outfieldPos below, it covers all of 14 (bits 1 to 3) and bits 4 to 6 of 8176.
            // So (value & DefensivePosMask) != 0 is true for any value with one of bits 0 to 6
            // set.
            DefensivePosMask = 127;
            // Reads the other member's value at this moment. If that member is a const or has a
            // field initializer, it is already set when this body runs.
            AttackingPosMask = CONST_TRANSFERPROFILE_ATTACKING_POSITION_MASK;

            // Three disjoint bit groups: 14 sets bits 1 to 3, 8176 sets bits 4 to 12, and 57344
            // sets bits 13 to 15. ORed together they give 65534, every bit from 1 to 15, with bit
            // 0 in none of them. Because the groups don't overlap, a value with a single set bit
            // matches at most one entry.
            outfieldPos = new[] { 14, 8176, 57344 };

            // Twelve hours in rising order. The declared size [12] must equal the number of
            // initializers or the code does not compile. Hour 13 is absent, and the list ends at
            // 24 rather than 0. Passing 24 where 0 to 23 is required, such as DateTime's hour
            // constructor argument, throws ArgumentOutOfRangeException, while adding it as an
            // offset with AddHours is accepted.
            CONST_FIXTURE_HOURS = new byte[12] { 12, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24 };

            // Five equal entries of 10,000,000 as int. Their sum, 50,000,000, is well inside int's
            // limit of 2,147,483,647. Unlike the per-competition tables below, this array is int
            // rather than double and has no index map.
            CONST_CONTINENTAL_CUP_PRIZE_MONEY = new int[5] { 10000000,
                10000000, 10000000,
                10000000, 10000000
            };

            // Prize amounts as doubles, read through CONST_CONTINENTAL_CUP_PRIZE_INDEX_CHAMPIONS
            // rather than by position. The values are not sorted: index 3 (792000) is below index
            // 2 (1342000). For example, "SEMI_FINAL" maps to 7, which reads 10560000, and "WINNER"
            // maps to 9, which reads 16720000.
            CONST_CONTINENTAL_CUP_PRIZE_MONEY_CHAMPIONS = new double[10] { 246400,422400,1342000,792000,2376000,
                                                                                                                                                  8360000, 9240000,10560000,13200000,16720000 };
            // Maps stage names to indexes 0 to 9 in the ten-entry array above, so the highest
            // index stays one below the array length. A new stage needs both a key here and a
            // value there. The default string comparer is ordinal and case-sensitive, so "winner"
            // is not found, and a missing name throws KeyNotFoundException through the indexer.
            CONST_CONTINENTAL_CUP_PRIZE_INDEX_CHAMPIONS = new Dictionary<string, int>()
            {
                  {"QUALIFIER_LOSE", 0},
                  {"PLAYOFF_LOSE", 1},
                  {"GROUP", 2},
                  {"GROUP_DRAW", 3},
                  {"GROUP_WIN", 4},
                  {"ROUND_16", 5},
                  {"QUARTER_FINAL", 6},
                  {"SEMI_FINAL", 7},
                  {"RUNNER_UP", 8},
                  {"WINNER", 9},
            };
            // Thirteen doubles for the Europa table, read through the map below. Positions 5 and 7
            // hold the same amount (440000), and position 2 (2569600) is larger than every entry
            // from 3 to 10, so the array is not sorted by stage. For example, "SEMI_FINAL" gives
            // 10, which reads 2112000, and "WINNER" gives 12, which reads 7480000.
            CONST_CONTINENTAL_CUP_PRIZE_MONEY_EUROPA = new double[13] {  206800,264000,2569600,167200,501600,
                                                                                        440000, 880000,440000,968000,1320000, 2112000,3960000,7480000
            };
            // Thirteen stage names with indexes 0 to 12, one per array entry above. It adds
            // GROUP_RUNNER_UP, GROUP_WINNER and ROUND_32, which the Champions map lacks. As a
            // result the same stage name gives different indexes in the two maps: "ROUND_16" is 5
            // there and 8 here, so an index from one map must never be used on the other array.
            CONST_CONTINENTAL_CUP_PRIZE_INDEX_EUROPA = new Dictionary<string, int>()
            {
                  {"QUALIFIER_LOSE", 0},
                  {"PLAYOFF_LOSE", 1},
                  {"GROUP", 2},
                  {"GROUP_DRAW",3},
                  {"GROUP_WIN", 4},
                  {"GROUP_RUNNER_UP", 5},
                  {"GROUP_WINNER", 6},
                  {"ROUND_32", 7},
                  {"ROUND_16", 8},
                  {"QUARTER_FINAL", 9},
                  {"SEMI_FINAL", 10},
                  {"RUNNER_UP", 11},
                  {"WINNER", 12},
            };
            // Six doubles that rise with each later stage, from 462000 up to 4620000, so the
            // winner amount is ten times the group amount.
            CONST_CONTINENTAL_CUP_PRIZE_MONEY_COPA_LIB = new double[6] {  462000,  577500, 731500,1039500, 2310000, 4620000
            };
            // Starts at GROUP, so this map has no qualifier or playoff keys. Looking up
            // "QUALIFIER_LOSE" here throws rather than falling back to another map. For example,
            // "QUARTER_FINAL" gives 2, which reads 731500.
            CONST_CONTINENTAL_CUP_PRIZE_INDEX_COPA_LIB = new Dictionary<string, int>()
            {
                  {"GROUP", 0},
                  {"ROUND_16", 1},
                  {"QUARTER_FINAL", 2},
                  {"SEMI_FINAL", 3},
                  {"RUNNER_UP", 4},
                  {"WINNER", 5},
            };
            // Seven doubles, read through the map below: GROUP gives 77000, GROUP_DRAW 7700,
            // GROUP_WIN 38500, QUARTER_FINAL 115500, SEMI_FINAL 192500, RUNNER_UP 1540000 and
            // WINNER 3080000.
            CONST_CONTINENTAL_CUP_PRIZE_MONEY_AFC = new double[7] {  77000,7700, 38500,115500, 192500,1540000,3080000
            };
            // Goes from the group keys straight to QUARTER_FINAL. There is no ROUND_16 key and no
            // qualifier key, so those names throw through the indexer for this competition.
            CONST_CONTINENTAL_CUP_PRIZE_INDEX_AFC = new Dictionary<string, int>()
            {
                  {"GROUP", 0},
                  {"GROUP_DRAW", 1},
                  {"GROUP_WIN", 2},
                  {"QUARTER_FINAL", 3},
                  {"SEMI_FINAL", 4},
                  {"RUNNER_UP", 5},
                  {"WINNER", 6},
            };
            // Holds only three amounts, because the map below folds most stages into one index.
            CONST_CONTINENTAL_CUP_PRIZE_MONEY_COPA_SUD = new double[3] {308000,
                                                                                            69300,
                                                                                            385000
            };
            // Five stage names, ROUND_32 through RUNNER_UP, all map to index 1 and share one
            // amount, 69300. Only QUALIFIED (0, giving 308000) and WINNER (2, giving 385000)
            // differ. A Dictionary accepts duplicate values; only duplicate keys throw.
            CONST_CONTINENTAL_CUP_PRIZE_INDEX_COPA_SUD = new Dictionary<string, int>()
            {
                  {"QUALIFIED", 0},
                  {"ROUND_32", 1},
                  {"ROUND_16", 1},
                  {"QUARTER_FINAL", 1},
                  {"SEMI_FINAL", 1},
                  {"RUNNER_UP", 1},
                  {"WINNER", 2},
            };

            // Six labels of uneven width: the first two each span ten ratings, the other four span
            // five. They are plain text and nothing here parses them, so changing a band's range
            // means editing its label by hand. Ratings below 60 fall into no label.
            CONST_RATING_BANDING_NAMES = new string[] { "60-69", "70-79", "80-84", "85-89", "90-94", "95-99" };


            // Twelve bare folder names with no path separators, unlike the path list below.
            CONST_19_REQUIRED_FOLDERS = new List<string>() { 
                "StartUpFiles", "Mobile", "Debug", "SM19IMAGES", "NEWSPLASH", "RequiredImages19", 
                "RequiredFiles19", "Continents", "COUNTRYFLAGS", "RequiredFiles", "Stadium", "sm18Int_Match" };
            // Relative paths in which each doubled backslash in the literal is a single backslash
            // character at runtime, for example Assets, one backslash, then Prefabs. The first
            // path lies inside the second.
            CONST_19_DIRECTORY_LIST = new List<string>() 
            { "Assets\\Prefabs\\Mobile\\Resources", "Assets\\Prefabs", "Assets\\SP images", "Assets\\Resources", "Assets\\AssetBundles", "Assets\\AssetBundleBrowser" };

            // Fifteen byte keys from 99 down to 85. The paired values grow as the key falls: 0, 0,
            // 1, 1, 2, 3, 3, 7, 14, 21, 38, 59, 87, 102, 142, summing to 480. Both sides are byte,
            // so every literal must be within 0 to 255; 142 fits, but 300 would not compile. Keys
            // outside 85 to 99 are absent.
            CONST_POTENTIAL_RATING_ALLOCATION_GUIDE = new Dictionary<byte, byte>
            {
                {99, 0}, {98,0}, {97,1}, {96,1},
                {95, 2}, {94, 3}, {93, 3},
                {92, 7}, {91, 14}, {90, 21},
                {89, 38}, {88, 59}, {87, 87}, {86, 102}, {85, 142}
            };

            // Four codes, each also in g_countrydata_playable_list. List<string>.Contains on them
            // is an exact, case-sensitive, ordinal comparison.
            CONST_EXTRA_CUP_COUNTRY_CODES = new List<string>() { "ENG", "FRA", "SCO", "POR" };

            // Holds exactly the ids of the training tree's unlockables in
            // CONST_FACILITY_TECH_TREES, 2 to 18 and then 90, in the same order. Adding or
            // renumbering a training unlockable means changing this list too, or the two stop
            // matching.
            CONST_FACILITY_TRAINING_GROUND_LIST = new List<byte>() { 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 90};

            //key is club rank  value is country's ranking code (currently using UEFA) per each group level (1 being the highest)
            CONST_CL_QUALIFIER_NATIONS = new Dictionary<byte, List<string>>()
            {
                {1, new List<string>(){"NED", "GRE", "AUT", "CRO", "DEN", "POL", "SWE", "SCO", "NOR", "SCG" } },
                {2, new List<string>(){"POR", "UKR", "BEL", "TUR", "CZE", "SUI", "NED", "GRE", "AUT"}},
                {3, new List<string>(){"FRA", "RUS" } },
            };

            // Byte keys 1 to 4, with lists that shrink to 10, 6, 4 and 4 codes. Each list is a
            // prefix of the one before, so ENG, ESP, ITA and GER appear under every key. FRA and
            // RUS sit under key 3 of the qualifier map above and also under keys 1 and 2 here, so
            // one nation can be reached through either map depending on the key looked up.
            CONST_CL_AUTO_QUALIFY = new Dictionary<byte, List<string>>()
            {
                {1, new List<string>(){"ENG", "ESP", "ITA", "GER", "FRA", "RUS", "POR", "UKR", "BEL", "TUR" } },
                {2, new List<string>(){"ENG", "ESP", "ITA", "GER", "FRA", "RUS"} },
                {3, new List<string>(){"ENG", "ESP", "ITA", "GER"} },
                {4, new List<string>(){"ENG", "ESP", "ITA", "GER"}}
            };

            //European national cup playoffs
            CONST_CL_AUTO_PLAYOFF = new Dictionary<byte, List<string>>()
            {
                {1, new List<string>(){"CZE", "SUI" }},
            };


            // Short keys, so negative values such as -1 are possible. Key -1 lists twelve codes,
            // while keys 5 and 4 hold narrower sets. An int variable needs a cast to short before
            // indexing. This map shares key values with CONST_EL_QUALIFIER_NATIONS, and the same
            // nation can appear under the same key in both: ENG sits under -1 here and under -1
            // there.
            CONST_EL_AUTO_QUALIFY = new Dictionary<short, List<string>>()
            {
                {-1, new List<string>(){"ENG", "ESP", "ITA", "GER", "FRA", "RUS", "POR", "UKR", "BEL", "TUR", "CZE", "SUI"}},
                {5, new List<string>(){"ENG", "ESP", "ITA", "GER"}},
                {4, new List<string>(){"FRA"}},
            };

            // Seven short keys, including -1 and -2. The lists overlap across keys: NED, GRE and
            // AUT appear under both 4 and 3, and CRO under both 3 and 2. A nation code therefore
            // doesn't identify a single key in this map.
            CONST_EL_QUALIFIER_NATIONS = new Dictionary<short, List<string>>()
            {
                {6, new List<string>(){"ESP", "ITA", "GER"}},
                {5, new List<string>(){"RUS"}},
                {4, new List<string>(){"POR", "UKR", "BEL", "TUR", "CZE", "SUI", "NED", "GRE", "AUT"}},
                {3, new List<string>(){"NED", "GRE", "AUT", "CRO", "DEN", "POL", "SWE", "SCO", "NOR", "SCG"}},
                {2, new List<string>(){"CRO", "DEN", "POL", "SWE", "SCO", "NOR", "SCG"}},
                {-1, new List<string>(){"ENG", "FRA"}},
                {-2, new List<string>(){"DEN", "POL", "SWE", "SCO", "NOR", "SCG"}},
            };

            // Three keys: 4, 3 and -1. RUS sits under 4 here but under 5 in the qualifier map, so
            // the two maps give the same nation different keys.
            CONST_EL_AUTO_PLAYOFF = new Dictionary<short, List<string>>()
            {
                {4, new List<string>(){"RUS"}},
                {3, new List<string>(){"POR", "UKR", "BEL", "TUR", "CZE", "SUI"}},
                {-1, new List<string>(){"NED", "GRE", "AUT", "CRO"}}
            };

            // Byte values for five nations, summing to 30 (8 + 7 + 5 + 5 + 5). Any other nation
            // has no key, and indexer lookups for it throw.
            CONST_COPA_LIB_GROUPS = new Dictionary<string, byte>()
            {
                 {"BRA", 8},
                {"ARG", 7},
                {"COL", 5},
                {"CHI", 5},
                {"URU", 5}
            };

            // The same five nations as CONST_COPA_LIB_GROUPS, each with a lower value (8 becomes
            // 6, 7 becomes 6, 5 becomes 4), summing to 24.
            CONST_COPA_SUB_GROUPS = new Dictionary<string, byte>()
            {
                 {"BRA", 6},
                {"ARG", 6},
                {"COL", 4},
                {"CHI", 4},
                {"URU", 4}
            };

            // Four nations at 4 each, 16 in all. None of these codes appear in the two Copa maps
            // above.
            CONST_ASIAN_CHAMP_GROUPS = new Dictionary<string, byte>()
            {
                {"CHN", 4},
                {"JPN", 4},
                {"KOR", 4},
                {"AUS", 4}
            };

            // Upgrade trees keyed by the int value of each Facilities.FaciltyTypes member, so a
            // lookup must cast the enum the same way. Each tree holds branches, and each branch
            // holds an ordered list of unlockables. The first argument is an id, unique across all
            // four trees: youth 38–48, training 2–18 and 90, stadium 55–72, scouting 76–86 and 88.
            // The second never decreases within a branch, starting at 1. Then come the name and
            // description keys, two small integers, the benefits (built with string-and-int,
            // string-only or string-and-string FacilityBenefit overloads) and a TechTrees path.
            CONST_FACILITY_TECH_TREES = new Dictionary<int, FacilityTree>
            {
                {
                    (int)Facilities.FaciltyTypes.youth,
                    //youth facility
                    new FacilityTree(new List<FacilityBranch>
                    {
                        new FacilityBranch(
                            "potential-rating",
                        new List<FacilityUnlockable>
                        {
                            new FacilityUnlockable
                            (
                                38, 1, "academy-network", "academy-network-desc", 1, 2,
                                    new List<FacilityBenefit> {new FacilityBenefit("academy-network-benefit-1", 1 ) },
                                "TechTrees/youth/academynetwork"
                            ),
                            new FacilityUnlockable
                            (
                                39, 2, "academy-position-gk", "academy-position-gk-desc", 1, 5,
                                    new List<FacilityBenefit> {new FacilityBenefit("academy-position-gk-benefit-1", 1 ) },
                                "TechTrees/youth/gkcoach"
                            ),
                            new FacilityUnlockable
                            (
                                40, 2, "academy-position-d", "academy-position-d-desc", 1, 5,
                                    new List<FacilityBenefit> {new FacilityBenefit("academy-position-d-benefit-1", 1 ) },
                                "TechTrees/youth/defendspecial"
                            ),
                            new FacilityUnlockable
                            (
                                41, 2, "academy-position-m", "academy-position-m-desc", 1, 5,
                                new List<FacilityBenefit> {new FacilityBenefit("academy-position-m-benefit-1", 1 ) },
                                "TechTrees/youth/midcoach"
                            ),
                            new FacilityUnlockable
                            (
                                42, 2, "academy-position-a", "academy-position-a-desc", 1, 5,
                                new List<FacilityBenefit> {new FacilityBenefit("academy-position-a-benefit-1" ) },
                                "TechTrees/youth/strikerspecial"
                            ),
                            new FacilityUnlockable
                            (
                                43, 3, "academy-potential-player", "academy-potential-player-desc", 10, 1,
                                new List<FacilityBenefit> {new FacilityBenefit("academy-potential-player-benefit-1a", 1 ) },
                                "TechTrees/youth/starplayer"
                            ),
                        }
                        ),
                        new FacilityBranch(
                            "starting-attributes",
                        new List<FacilityUnlockable>
                        {
                            new FacilityUnlockable
                            (
                                44, 1, "academy-size", "academy-size-desc", 1, 2,
                                    new List<FacilityBenefit> {new FacilityBenefit("academy-size-benefit-1", 1 ) },
                                "TechTrees/youth/academysize"
                            ),
                            new FacilityUnlockable
                            (
                                45, 2, "academy-technical-specialist", "academy-technical-specialist-desc", 1, 5,
                                new List<FacilityBenefit> {new FacilityBenefit("academy-technical-specialist-benefit-1", 1 ) },
                                "TechTrees/youth/technicalspecialist"
                            ),
                            new FacilityUnlockable
                            (
                                46, 2, "academy-physical-specialist", "academy-physical-specialist-desc", 1, 5,
                                new List<FacilityBenefit> {new FacilityBenefit("academy-physical-specialist-benefit-1", 1 ) },
                                "TechTrees/youth/physicalspecialist"
                            ),
                            new FacilityUnlockable
                            (
                                47, 2, "academy-mentality-specialist", "academy-mentality-specialist-desc", 1, 5,
                                    new List<FacilityBenefit> {new FacilityBenefit("academy-mentality-specialist-benefit-1", 1 ) },
                                "TechTrees/youth/mentalspecial"
                            ),
                            new FacilityUnlockable
                            (
                                48, 3, "academy-youth-boost", "academy-youth-boost-desc", 1, 3,
                                    new List<FacilityBenefit> {new FacilityBenefit("academy-youth-boost-benefit-1", 1 ) },
                                "TechTrees/youth/contractnegotiate"
                            ),
                        }
                        )
                    })
                },
                {
                    (int)Facilities.FaciltyTypes.training,
                   //training facility
                    new FacilityTree(new List<FacilityBranch>
                    {
                        new FacilityBranch(
                            "attacking",
                        new List<FacilityUnlockable>
                        {
                            new FacilityUnlockable
                            (
                                2, 1, "set-pieces", "set-pieces-desc", 1, 3,
                                    new List<FacilityBenefit> {new FacilityBenefit("training-drill-benefit-desc", "set-pieces"), new FacilityBenefit("training-benefit", "attr-penalties" ),new FacilityBenefit("training-benefit", "attr-freekicks" ), new FacilityBenefit("training-benefit", "attr-corners" ) },
                                "TechTrees/Training/setpiece"
                            ),
                            new FacilityUnlockable
                            (
                                3, 2, "technical-training", "technical-training-desc", 1, 3,
                                    new List<FacilityBenefit> {new FacilityBenefit("training-drill-benefit-desc", "technical-training"), new FacilityBenefit("training-benefit", "attr-control" ), new FacilityBenefit("training-benefit", "attr-creativity" ) },
                                "TechTrees/Training/technical"
                            ),
                            new FacilityUnlockable
                            (
                                4, 3, "shooting", "shooting-desc", 1, 3,
                                    new List<FacilityBenefit> {new FacilityBenefit("training-drill-benefit-desc", "shooting"), new FacilityBenefit("training-benefit", "attr-finishing" ), new FacilityBenefit("training-benefit", "attr-longshots" ), new FacilityBenefit("training-benefit", "attr-composure" ) },
                                "TechTrees/Training/shooting"
                            ),
                            new FacilityUnlockable
                            (
                                5, 3, "passing", "passing-desc", 1, 3,
                                    new List<FacilityBenefit> {new FacilityBenefit("training-drill-benefit-desc", "passing"), new FacilityBenefit("training-benefit", "attr-crossing" ), new FacilityBenefit("training-benefit", "attr-passing" ), new FacilityBenefit("training-benefit", "attr-longPassing" ) },
                                "TechTrees/Training/passing"
                            ),
                            new FacilityUnlockable
                            (
                                6, 3, "dribbling", "dribbling-desc", 1, 3,
                                    new List<FacilityBenefit> {new FacilityBenefit("training-drill-benefit-desc", "dribbling"), new FacilityBenefit("training-benefit", "attr-movement" ), new FacilityBenefit("training-benefit", "attr-dribbling" ), new FacilityBenefit("training-benefit", "attr-flair" ), new FacilityBenefit("training-benefit", "attr-pace")},
                                "TechTrees/Training/dribbling"
                            ),
                            new FacilityUnlockable
                            (
                                7, 4, "attacking-boost", "attacking-boost-desc", 1, 3,
                                    new List<FacilityBenefit> {new FacilityBenefit("training-boost-benefit-desc", "attacking") },
                                "TechTrees/Training/bestattack"
                            ),
                        }),
                        new FacilityBranch(
                            "defending",
                        new List<FacilityUnlockable>
                        {
                            new FacilityUnlockable
                            (
                                8, 1, "positioning", "positioning-desc", 1, 3,
                                    new List<FacilityBenefit> {new FacilityBenefit("training-drill-benefit-desc", "positioning"), new FacilityBenefit("training-benefit", "attr-positioning") },
                                "TechTrees/Training/positioning"
                            ),
                            new FacilityUnlockable
                            (
                                9, 2, "tackling", "tackling-desc", 1, 3,
                                    new List<FacilityBenefit> {new FacilityBenefit("training-drill-benefit-desc", "tackling"), new FacilityBenefit("training-benefit", "attr-tackling" ), new FacilityBenefit("training-benefit", "attr-aggression" ) },
                                "TechTrees/Training/tackling"
                            ),
                            new FacilityUnlockable
                            (
                                10, 3, "art-of-defending", "art-of-defending-desc", 1, 3,
                                    new List<FacilityBenefit> {new FacilityBenefit("training-drill-benefit-desc", "art-of-defending"), new FacilityBenefit("training-benefit", "attr-marking" ), new FacilityBenefit("training-benefit", "attr-composure" ), new FacilityBenefit("training-benefit", "attr-concentration" ) },
                                "TechTrees/Training/artofdefending"
                            ),
                            new FacilityUnlockable
                            (
                                11, 3, "defending-characteristics", "defending-characteristics-desc", 1, 3,
                                    new List<FacilityBenefit> {new FacilityBenefit("training-drill-benefit-desc", "defending-characteristics"), new FacilityBenefit("training-benefit", "attr-positioning" ), new FacilityBenefit("training-benefit", "attr-aerialAbility" ), new FacilityBenefit("training-benefit", "attr-strength" ) },
                                "TechTrees/Training/defendingcharacteristics"
                            ),
                            new FacilityUnlockable
                            (
                                12, 3, "advanced-goalkeeping", "advanced-goalkeeping-desc", 1, 3,
                                    new List<FacilityBenefit> {new FacilityBenefit("training-drill-benefit-desc", "advanced-goalkeeping"), new FacilityBenefit("training-benefit", "attr-commandOfArea" ), new FacilityBenefit("training-benefit", "attr-oneOnOnes" ), new FacilityBenefit("training-benefit", "attr-distribution" ), new FacilityBenefit("training-benefit", "attr-shotStopping" ) },
                                "TechTrees/Training/goalkeeping"
                            ),
                            new FacilityUnlockable
                            (
                                13, 4, "defending-boost", "defending-boost-desc", 1, 3,
                                    new List<FacilityBenefit> {new FacilityBenefit("training-boost-benefit-desc", "defending") },
                                "TechTrees/Training/bestdefending"
                            )
                        }),
                        new FacilityBranch(
                            "attr-type-physical",
                        new List<FacilityUnlockable>
                        {
                            new FacilityUnlockable
                            (
                                14, 1, "laps-of-the-pitch", "laps-of-the-pitch-desc", 1, 3,
                                    new List<FacilityBenefit> {new FacilityBenefit("training-drill-benefit-desc", "laps-of-the-pitch"), new FacilityBenefit("training-benefit", "attr-stamina" ) },
                                "TechTrees/Training/lapsofthepitch"
                            ),
                            new FacilityUnlockable
                            (
                                15, 2, "bleep-test", "bleep-test-desc", 1, 3,
                                    new List<FacilityBenefit> {new FacilityBenefit("training-drill-benefit-desc", "bleep-test"), new FacilityBenefit("training-benefit", "attr-workrate" ) },
                                "TechTrees/Training/bleeptest"
                            ),
                            new FacilityUnlockable
                            (
                                16, 3, "weights", "weights-desc", 1, 3,
                                    new List<FacilityBenefit> {new FacilityBenefit("training-drill-benefit-desc", "weights"), new FacilityBenefit("training-benefit", "attr-strength" ) },
                                "TechTrees/Training/weights"
                            ),
                            new FacilityUnlockable
                            (
                                17, 3, "jumping", "jumping-desc", 1, 3,
                                    new List<FacilityBenefit> {new FacilityBenefit("training-drill-benefit-desc", "jumping"), new FacilityBenefit("training-benefit", "attr-aerialAbility") },
                                "TechTrees/Training/jumping"
                            ),
                            new FacilityUnlockable
                            (
                                18, 3, "shuttle-runs", "shuttle-runs-desc", 1, 3,
                                    new List<FacilityBenefit> {new FacilityBenefit("training-drill-benefit-desc", "shuttle-runs"), new FacilityBenefit("training-benefit", "attr-pace" ) },
                                "TechTrees/Training/shuttleruns"
                            ),
                            new FacilityUnlockable
                            (
                                90, 4, "physical-boost", "physical-boost-desc", 1, 3,
                                    new List<FacilityBenefit> {new FacilityBenefit("training-boost-benefit-desc", "physical-boost") },
                                "TechTrees/Training/bestfitness"
                            )
                        })
                    })
                },

                { (int)Facilities.FaciltyTypes.stadium,
                    //stadium facility
                    new FacilityTree(new List<FacilityBranch>
                    {
                        new FacilityBranch(
                            "revenue",
                        new List<FacilityUnlockable>
                        {
                            new FacilityUnlockable(55, 1, "stadium-club-shop", "stadium-club-shop-desc", 1, 3,
                                new List<FacilityBenefit> {new FacilityBenefit("stadium-club-shop-benefit-1", 1)},
                                "TechTrees/stadium/clubshop"),
                            new FacilityUnlockable(56, 2, "stadium-franchising", "stadium-franchising-desc", 1, 3,
                                new List<FacilityBenefit> {new FacilityBenefit("stadium-franchising-benefit-1", 1), new FacilityBenefit("stadium-franchising-benefit-2", 1)},
                                "TechTrees/stadium/franchising"),
                            new FacilityUnlockable(57, 2, "stadium-hospitality", "stadium-hospitality-desc", 1, 3,
                                new List<FacilityBenefit> {new FacilityBenefit("stadium-hospitality-benefit-1", 1), new FacilityBenefit("stadium-hospitality-benefit-2", 1)},
                                "TechTrees/stadium/hospitality"),
                            new FacilityUnlockable(58, 3, "stadium-club-channel", "stadium-club-channel-desc", 1, 3,
                                new List<FacilityBenefit> {new FacilityBenefit("stadium-club-channel-benefit-1", 1), new FacilityBenefit("stadium-club-channel-benefit-2", 1)},
                                "TechTrees/stadium/clubchannel"),
                            new FacilityUnlockable(59, 3, "stadium-corporate-hospitality", "stadium-coporate-hospitality-desc", 1, 3,
                                new List<FacilityBenefit> {new FacilityBenefit("stadium-coporate-hospitality-benefit-1", 1), new FacilityBenefit("stadium-coporate-hospitality-benefit-2", 1), new FacilityBenefit("stadium-coporate-hospitality-benefit-3", 1)},
                                "TechTrees/stadium/corporatehosp"),
                            new FacilityUnlockable(60, 4, "stadium-global-branding", "stadium-global-branding-desc", 1, 3,
                                new List<FacilityBenefit> {new FacilityBenefit("stadium-global-branding-benefit-1", 1), new FacilityBenefit("stadium-global-branding-benefit-2", 1)},
                                "TechTrees/stadium/global"),

                        }),
                        new FacilityBranch(
                            "maintenance",
                        new List<FacilityUnlockable>
                        {
                            new FacilityUnlockable(61, 1, "stadium-redevelopment", "stadium-redevelopment-desc", 1, 3,
                                new List<FacilityBenefit> {new FacilityBenefit("build-time", 10)},
                                "TechTrees/stadium/redevelopment"),
                            new FacilityUnlockable(62, 2, "stadium-medical-centre", "stadium-medical-centre-desc", 1, 3,
                                new List<FacilityBenefit> {new FacilityBenefit("stadium-medical-centre-benefit-1", 1), new FacilityBenefit("stadium-medical-centre-benefit-2", 1)},
                                "TechTrees/stadium/med"),
                            new FacilityUnlockable(63, 2, "stadium-accessibility", "stadium-accessibility-desc", 1, 3,
                                new List<FacilityBenefit> {new FacilityBenefit("stadium-accessibility-benefit-1", 1), new FacilityBenefit("stadium-accessibility-benefit-2", 1)},
                                "TechTrees/stadium/access"),
                            new FacilityUnlockable(64, 3, "stadium-advanced-medical-centre", "stadium-advanced-medical-centre-desc", 1, 3,
                                new List<FacilityBenefit> {new FacilityBenefit("stadium-advanced-medical-centre-benefit-1", 1), new FacilityBenefit("stadium-advanced-medical-centre-benefit-2", 1)},
                                "TechTrees/stadium/advancedmed"),
                            new FacilityUnlockable(65, 3, "stadium-groundsman", "stadium-groundsman-desc", 1, 3,
                                new List<FacilityBenefit> {new FacilityBenefit("stadium-groundsman-benefit-1", 1), new FacilityBenefit("stadium-groundsman-benefit-2", 1)},
                                "TechTrees/stadium/groundskeeper"),
                            new FacilityUnlockable(66, 4, "stadium-modernisation", "stadium-modernisation-desc", 1, 3,
                                new List<FacilityBenefit> {new FacilityBenefit("stadium-modernisation-benefit-1", 1), new FacilityBenefit("stadium-modernisation-benefit-2", 1)},
                                "TechTrees/stadium/modernisation"),


                        }),
                        new FacilityBranch(
                            "home-advantage",
                        new List<FacilityUnlockable>
                        {
                            new FacilityUnlockable(67, 1, "stadium-home-turf", "stadium-home-turf-desc", 1, 3,
                                new List<FacilityBenefit> {new FacilityBenefit("stadium-home-turf-benefit-1", 1) },
                                "TechTrees/stadium/hometurf"),
                            new FacilityUnlockable(68, 2, "stadium-superior-changing-room", "stadium-superior-changing-room-desc", 1, 3,
                                new List<FacilityBenefit> {new FacilityBenefit("stadium-superior-changing-room-benefit-1", 1) },
                                "TechTrees/stadium/changingroom"),
                            new FacilityUnlockable(69, 2, "stadium-12th-man", "stadium-12th-man-desc", 1, 3,
                                new List<FacilityBenefit> {new FacilityBenefit("stadium-12th-man-benefit-1", 1) },
                                "TechTrees/stadium/12thman"),
                            new FacilityUnlockable(70, 3, "stadium-fortress", "stadium-fortress-desc", 1, 3,
                                new List<FacilityBenefit> {new FacilityBenefit("stadium-fortress-benefit-1", 1)},
                                "TechTrees/stadium/fortress"),
                            new FacilityUnlockable(71, 3, "stadium-wall-of-sound", "stadium-wall-of-sound-desc", 1, 3,
                                new List<FacilityBenefit> {new FacilityBenefit("stadium-wall-of-sound-benefit-1", 1) },
                                "TechTrees/stadium/wallofsound"),
                            new FacilityUnlockable(72, 4, "stadium-away-days", "stadium-away-days-desc", 1, 3,
                                new List<FacilityBenefit>
                                {
                                    new FacilityBenefit("away-game", 1 ),
                                    new FacilityBenefit("stadium-superior-changing-room-benefit-1", 1 ),
                                    new FacilityBenefit("stadium-12th-man-benefit-1", 1 ),
                                    new FacilityBenefit("stadium-away-days-benefit-2", 1 )},
                                "TechTrees/stadium/awaydays"
                            )
                        })


                    })
                },

                { (int)Facilities.FaciltyTypes.scouting,
                    //scouting facility
                    new FacilityTree(new List<FacilityBranch>
                    {
                        new FacilityBranch(
                            "networking",
                        new List<FacilityUnlockable>
                        {
                            new FacilityUnlockable(76, 1, "scouting-continental-network", "scouting-continental-network-desc", 1, 2,
                                new List<FacilityBenefit> {new FacilityBenefit("scouting-continental-network-benefit-1", 1) },
                                "TechTrees/Scout/continentalnetwork"),
                            new FacilityUnlockable(77, 2, "scouting-squad-selections", "scouting-squad-selections-desc" ,1,1,
                                new List<FacilityBenefit> {new FacilityBenefit("scouting-squad-selections-benefit-1", 1) },
                                "TechTrees/Scout/squadselection"),
                            new FacilityUnlockable(78, 3, "scouting-efficient", "scouting-efficient-desc", 1, 4,
                                new List<FacilityBenefit> {new FacilityBenefit("scouting-efficient-benefit-1", 1) },
                                "TechTrees/Scout/efficient"),
                            new FacilityUnlockable(79, 3, "scouting-position-selections", "scouting-position-selections-desc", 1, 2,
                                new List<FacilityBenefit> {new FacilityBenefit("scouting-position-selections-benefit-1", 1) },
                                "TechTrees/Scout/positions"),
                            new FacilityUnlockable(88, 3, "scouting-attributes-selections", "scouting-attributes-selections-desc", 1, 2,
                                new List<FacilityBenefit> {new FacilityBenefit("scouting-attributes-selections-benefit-1", 1) },
                                "TechTrees/Scout/attributes"),
                            new FacilityUnlockable(80, 4, "scouting-world-network", "scouting-world-network-desc", 10 ,1,
                                new List<FacilityBenefit> {new FacilityBenefit("scouting-world-network-benefit-1", 1) },
                                "TechTrees/Scout/worldnetwork"),
                        }),
                        new FacilityBranch(
                            "staff",
                        new List<FacilityUnlockable>
                        {
                            new FacilityUnlockable(81, 1, "scouting-report-size", "scouting-report-size-desc", 1, 2,
                                new List<FacilityBenefit> {new FacilityBenefit("scouting-report-size-benefit-1", 1) },
                                "TechTrees/Scout/reportsize"),
                            new FacilityUnlockable(82, 2, "scouting-number-scouts", "scouting-number-scouts-desc", 1, 2,
                                new List<FacilityBenefit> {new FacilityBenefit("scouting-number-scouts-benefit-1", 1) },
                                "TechTrees/Scout/numberscouts"),
                            new FacilityUnlockable(83, 3, "scouting-youth-specialist", "scouting-youth-specialist-desc", 1 ,5,
                                new List<FacilityBenefit> {new FacilityBenefit("scouting-youth-specialist-benefit-1", 1) },
                                "TechTrees/Scout/youth"),
                            new FacilityUnlockable(84, 3, "scouting-senior-specialist", "scouting-senior-specialist-desc", 1 ,5,
                                new List<FacilityBenefit> {new FacilityBenefit("scouting-senior-specialist-benefit-1", 1) },
                                "TechTrees/Scout/senior"),
                            new FacilityUnlockable(85, 3, "scouting-ability-judger", "scouting-ability-judger-desc", 1, 5,
                                new List<FacilityBenefit> {new FacilityBenefit("scouting-ability-judger-benefit-1", 1) },
                                "TechTrees/Scout/abilityjudge"),
                            new FacilityUnlockable(86, 4, "scouting-extra-results", "scouting-extra-results-desc", 1 ,2,
                                new List<FacilityBenefit> {new FacilityBenefit("scouting-extra-results-benefit-1", 1) },
                                "TechTrees/Scout/extraresults"),
                        })

                    })
                }

            };

            // Maps a byte key to exactly six rows, and each row is a list of two-byte pairs. In
            // every row here the first byte rises along the row and lies between 25 and 34, and
            // the second lies between 1 and 100. For every key, row 0 equals row 1 and row 4
            // equals row 5. A row index must be 0 to 5, since 6 throws IndexOutOfRangeException.
            // Key 22 repeats one row six times: {28,25}, {29,100}, {30,100}, {31,100}, {32,25}.
            CONST_PLAYER_DECLINE_AGE_DATA = new Dictionary<byte, byte[][][]>() {
            {1,
            new byte[][][] {
                  new byte[][] { new byte[]{27, 2}, new byte[]{28, 3}, new byte[]{29, 5}, new byte[]{30, 7}, new byte[]{31, 4}, new byte[]{32, 2} },
                  new byte[][] { new byte[]{27, 2}, new byte[]{28, 3}, new byte[]{29, 5}, new byte[]{30, 7}, new byte[]{31, 4}, new byte[]{32, 2} },
                  new byte[][] { new byte[]{26, 5}, new byte[]{27, 7}, new byte[]{28, 10}, new byte[]{29, 11}, new byte[]{30, 12}, new byte[]{31, 11}, new byte[]{32, 1} },
                  new byte[][] { new byte[]{26, 2}, new byte[]{27, 7}, new byte[]{28, 10}, new byte[]{29, 8}, new byte[]{30, 7}, new byte[]{31, 3}, new byte[]{32, 3} },
                  new byte[][] { new byte[]{27, 7}, new byte[]{28, 10}, new byte[]{29, 8}, new byte[]{30, 100}, new byte[]{31, 100}, new byte[]{32, 3} },
                  new byte[][] { new byte[]{27, 7}, new byte[]{28, 10}, new byte[]{29, 8}, new byte[]{30, 100}, new byte[]{31, 100}, new byte[]{32, 3} }
            } },
            {10,
            new byte[][][] {
                  new byte[][] { new byte[]{28, 3}, new byte[]{29, 9}, new byte[]{30, 5}, new byte[]{31, 5}, new byte[]{32, 4} },
                  new byte[][] { new byte[]{28, 3}, new byte[]{29, 9}, new byte[]{30, 5}, new byte[]{31, 5}, new byte[]{32, 4} },
                  new byte[][] { new byte[]{25, 3}, new byte[]{26, 1}, new byte[]{27, 7}, new byte[]{28, 16}, new byte[]{29, 22}, new byte[]{30, 22}, new byte[]{31, 17}, new byte[]{32, 2} },
                  new byte[][] { new byte[]{26, 2}, new byte[]{27, 8}, new byte[]{28, 12}, new byte[]{29, 9}, new byte[]{30, 9}, new byte[]{31, 7} },
                  new byte[][] { new byte[]{27, 8}, new byte[]{28, 12}, new byte[]{29, 9}, new byte[]{30, 9}, new byte[]{31, 100}, new byte[]{32, 100} },
                  new byte[][] { new byte[]{27, 8}, new byte[]{28, 12}, new byte[]{29, 9}, new byte[]{30, 9}, new byte[]{31, 100}, new byte[]{32, 100} }
            } },
            {11,
            new byte[][][] {
                  new byte[][] { new byte[]{28, 3}, new byte[]{29, 4}, new byte[]{30, 3}, new byte[]{31, 2} },
                  new byte[][] { new byte[]{28, 3}, new byte[]{29, 4}, new byte[]{30, 3}, new byte[]{31, 2} },
                  new byte[][] { new byte[]{26, 1}, new byte[]{27, 5}, new byte[]{28, 9}, new byte[]{29, 11}, new byte[]{30, 13}, new byte[]{31, 4}, new byte[]{32, 2} },
                  new byte[][] { new byte[]{26, 1}, new byte[]{27, 2}, new byte[]{28, 2}, new byte[]{29, 8}, new byte[]{30, 4}, new byte[]{31, 4}, new byte[]{32, 2} },
                  new byte[][] { new byte[]{28, 2}, new byte[]{29, 8}, new byte[]{30, 4}, new byte[]{31, 4}, new byte[]{32, 2}, new byte[]{33, 2} },
                  new byte[][] { new byte[]{28, 2}, new byte[]{29, 8}, new byte[]{30, 4}, new byte[]{31, 4}, new byte[]{32, 2}, new byte[]{33, 2} }
            } },
            {12,
            new byte[][][] {
                  new byte[][] { new byte[]{29, 4}, new byte[]{30, 3}, new byte[]{31, 2}, new byte[]{32, 3} },
                  new byte[][] { new byte[]{29, 4}, new byte[]{30, 3}, new byte[]{31, 2}, new byte[]{32, 3} },
                  new byte[][] { new byte[]{28, 9}, new byte[]{29, 11}, new byte[]{30, 13}, new byte[]{31, 4}, new byte[]{32, 2}, new byte[]{33, 5} },
                  new byte[][] { new byte[]{28, 2}, new byte[]{29, 8}, new byte[]{30, 4}, new byte[]{31, 4}, new byte[]{32, 2}, new byte[]{33, 2} },
                  new byte[][] { new byte[]{29, 8}, new byte[]{30, 4}, new byte[]{31, 4}, new byte[]{32, 2}, new byte[]{33, 2}, new byte[]{34, 2} },
                  new byte[][] { new byte[]{29, 8}, new byte[]{30, 4}, new byte[]{31, 4}, new byte[]{32, 2}, new byte[]{33, 2}, new byte[]{34, 2} }
            } },
            {13,
            new byte[][][] {
                  new byte[][] { new byte[]{26, 1}, new byte[]{27, 5}, new byte[]{28, 17}, new byte[]{29, 24}, new byte[]{30, 16}, new byte[]{31, 9}, new byte[]{32, 3} },
                  new byte[][] { new byte[]{26, 1}, new byte[]{27, 5}, new byte[]{28, 17}, new byte[]{29, 24}, new byte[]{30, 16}, new byte[]{31, 9}, new byte[]{32, 3} },
                  new byte[][] { new byte[]{26, 1}, new byte[]{27, 5}, new byte[]{28, 17}, new byte[]{29, 24}, new byte[]{30, 16}, new byte[]{31, 9}, new byte[]{32, 3} },
                  new byte[][] { new byte[]{27, 4}, new byte[]{28, 4}, new byte[]{29, 13}, new byte[]{30, 3}, new byte[]{31, 3} },
                  new byte[][] { new byte[]{27, 4}, new byte[]{28, 4}, new byte[]{29, 13}, new byte[]{30, 3}, new byte[]{31, 3} },
                  new byte[][] { new byte[]{27, 4}, new byte[]{28, 4}, new byte[]{29, 13}, new byte[]{30, 3}, new byte[]{31, 3} }
            } },
            {14,
            new byte[][][] {
                  new byte[][] { new byte[]{26, 1}, new byte[]{27, 1}, new byte[]{28, 2}, new byte[]{29, 2}, new byte[]{30, 2}, new byte[]{31, 2} },
                  new byte[][] { new byte[]{26, 1}, new byte[]{27, 1}, new byte[]{28, 2}, new byte[]{29, 2}, new byte[]{30, 2}, new byte[]{31, 2} },
                  new byte[][] { new byte[]{26, 1}, new byte[]{27, 7}, new byte[]{28, 11}, new byte[]{29, 13}, new byte[]{30, 7}, new byte[]{31, 4}, new byte[]{32, 1} },
                  new byte[][] { new byte[]{26, 2}, new byte[]{27, 4}, new byte[]{28, 5}, new byte[]{29, 11}, new byte[]{30, 8}, new byte[]{31, 3} },
                  new byte[][] { new byte[]{27, 4}, new byte[]{28, 5}, new byte[]{29, 11}, new byte[]{30, 8}, new byte[]{31, 3}, new byte[]{32, 2} },
                  new byte[][] { new byte[]{27, 4}, new byte[]{28, 5}, new byte[]{29, 11}, new byte[]{30, 8}, new byte[]{31, 3}, new byte[]{32, 2} }
            } },
            {20,
            new byte[][][] {
                  new byte[][] { new byte[]{25, 1}, new byte[]{26, 1}, new byte[]{27, 2}, new byte[]{28, 13}, new byte[]{29, 13}, new byte[]{30, 14}, new byte[]{31, 4}, new byte[]{32, 1} },
                  new byte[][] { new byte[]{25, 1}, new byte[]{26, 1}, new byte[]{27, 2}, new byte[]{28, 13}, new byte[]{29, 13}, new byte[]{30, 14}, new byte[]{31, 4}, new byte[]{32, 1} },
                  new byte[][] { new byte[]{25, 1}, new byte[]{26, 1}, new byte[]{27, 2}, new byte[]{28, 13}, new byte[]{29, 13}, new byte[]{30, 14}, new byte[]{31, 4}, new byte[]{32, 1} },
                  new byte[][] { new byte[]{26, 1}, new byte[]{27, 5}, new byte[]{28, 6}, new byte[]{29, 13}, new byte[]{30, 11}, new byte[]{31, 5}, new byte[]{32, 1} },
                  new byte[][] { new byte[]{28, 5}, new byte[]{29, 6}, new byte[]{30, 13}, new byte[]{31, 11}, new byte[]{32, 5}, new byte[]{33, 1} },
                  new byte[][] { new byte[]{28, 5}, new byte[]{29, 6}, new byte[]{30, 13}, new byte[]{31, 11}, new byte[]{32, 5}, new byte[]{33, 1} }
            } },
            {21,
            new byte[][][] {
                  new byte[][] { new byte[]{29, 10}, new byte[]{30, 25}, new byte[]{31, 100}, new byte[]{32, 25}, new byte[]{33, 10}, new byte[]{34, 3} },
                  new byte[][] { new byte[]{29, 10}, new byte[]{30, 25}, new byte[]{31, 100}, new byte[]{32, 25}, new byte[]{33, 10}, new byte[]{34, 3} },
                  new byte[][] { new byte[]{29, 10}, new byte[]{30, 25}, new byte[]{31, 100}, new byte[]{32, 25}, new byte[]{33, 10}, new byte[]{34, 3} },
                  new byte[][] { new byte[]{29, 10}, new byte[]{30, 25}, new byte[]{31, 100}, new byte[]{32, 25}, new byte[]{33, 10}, new byte[]{34, 3} },
                  new byte[][] { new byte[]{29, 10}, new byte[]{30, 25}, new byte[]{31, 100}, new byte[]{32, 25}, new byte[]{33, 10}, new byte[]{34, 3} },
                  new byte[][] { new byte[]{29, 10}, new byte[]{30, 25}, new byte[]{31, 100}, new byte[]{32, 25}, new byte[]{33, 10}, new byte[]{34, 3} }
            } },
            {22,
            new byte[][][] {
                  new byte[][] { new byte[]{28, 25}, new byte[]{29, 100}, new byte[]{30, 100}, new byte[]{31, 100}, new byte[]{32, 25} },
                  new byte[][] { new byte[]{28, 25}, new byte[]{29, 100}, new byte[]{30, 100}, new byte[]{31, 100}, new byte[]{32, 25} },
                  new byte[][] { new byte[]{28, 25}, new byte[]{29, 100}, new byte[]{30, 100}, new byte[]{31, 100}, new byte[]{32, 25} },
                  new byte[][] { new byte[]{28, 25}, new byte[]{29, 100}, new byte[]{30, 100}, new byte[]{31, 100}, new byte[]{32, 25} },
                  new byte[][] { new byte[]{28, 25}, new byte[]{29, 100}, new byte[]{30, 100}, new byte[]{31, 100}, new byte[]{32, 25} },
                  new byte[][] { new byte[]{28, 25}, new byte[]{29, 100}, new byte[]{30, 100}, new byte[]{31, 100}, new byte[]{32, 25} }
            } },
            {23,
            new byte[][][] {
                  new byte[][] { new byte[]{25, 2}, new byte[]{26, 3}, new byte[]{27, 1}, new byte[]{28, 10}, new byte[]{29, 7}, new byte[]{30, 9}, new byte[]{31, 6}, new byte[]{32, 1} },
                  new byte[][] { new byte[]{25, 2}, new byte[]{26, 3}, new byte[]{27, 1}, new byte[]{28, 10}, new byte[]{29, 7}, new byte[]{30, 9}, new byte[]{31, 6}, new byte[]{32, 1} },
                  new byte[][] { new byte[]{25, 2}, new byte[]{26, 3}, new byte[]{27, 1}, new byte[]{28, 10}, new byte[]{29, 7}, new byte[]{30, 9}, new byte[]{31, 6}, new byte[]{32, 1} },
                  new byte[][] { new byte[]{27, 2}, new byte[]{28, 1}, new byte[]{29, 4}, new byte[]{30, 3}, new byte[]{31, 4} },
                  new byte[][] { new byte[]{28, 2}, new byte[]{29, 1}, new byte[]{30, 4}, new byte[]{31, 3}, new byte[]{32, 4} },
                  new byte[][] { new byte[]{28, 2}, new byte[]{29, 1}, new byte[]{30, 4}, new byte[]{31, 3}, new byte[]{32, 4} }
            } },
            {24,
            new byte[][][] {
                  new byte[][] { new byte[]{29, 10}, new byte[]{30, 25}, new byte[]{31, 100}, new byte[]{32, 25}, new byte[]{33, 10}, new byte[]{34, 3} },
                  new byte[][] { new byte[]{29, 10}, new byte[]{30, 25}, new byte[]{31, 100}, new byte[]{32, 25}, new byte[]{33, 10}, new byte[]{34, 3} },
                  new byte[][] { new byte[]{29, 10}, new byte[]{30, 25}, new byte[]{31, 100}, new byte[]{32, 25}, new byte[]{33, 10}, new byte[]{34, 3} },
                  new byte[][] { new byte[]{29, 10}, new byte[]{30, 25}, new byte[]{31, 100}, new byte[]{32, 25}, new byte[]{33, 10}, new byte[]{34, 3} },
                  new byte[][] { new byte[]{29, 10}, new byte[]{30, 25}, new byte[]{31, 100}, new byte[]{32, 25}, new byte[]{33, 10}, new byte[]{34, 3} },
                  new byte[][] { new byte[]{29, 10}, new byte[]{30, 25}, new byte[]{31, 100}, new byte[]{32, 25}, new byte[]{33, 10}, new byte[]{34, 3} }
            } },
            {25,
            new byte[][][] {
                  new byte[][] { new byte[]{26, 1}, new byte[]{27, 1}, new byte[]{28, 2}, new byte[]{29, 2}, new byte[]{30, 2}, new byte[]{31, 2}, new byte[]{32, 2} },
                  new byte[][] { new byte[]{26, 1}, new byte[]{27, 1}, new byte[]{28, 2}, new byte[]{29, 2}, new byte[]{30, 2}, new byte[]{31, 2}, new byte[]{32, 2} },
                  new byte[][] { new byte[]{26, 1}, new byte[]{27, 1}, new byte[]{28, 2}, new byte[]{29, 2}, new byte[]{30, 2}, new byte[]{31, 2}, new byte[]{32, 2} },
                  new byte[][] { new byte[]{28, 2}, new byte[]{29, 1}, new byte[]{30, 1}, new byte[]{31, 1}, new byte[]{32, 1} },
                  new byte[][] { new byte[]{29, 2}, new byte[]{30, 1}, new byte[]{31, 1}, new byte[]{32, 1}, new byte[]{33, 1} },
                  new byte[][] { new byte[]{29, 2}, new byte[]{30, 1}, new byte[]{31, 1}, new byte[]{32, 1}, new byte[]{33, 1} }
            } },
            {27,
            new byte[][][] {
                  new byte[][] { new byte[]{26, 1}, new byte[]{27, 5}, new byte[]{28, 9}, new byte[]{29, 9}, new byte[]{30, 11}, new byte[]{31, 11}, new byte[]{32, 1} },
                  new byte[][] { new byte[]{26, 1}, new byte[]{27, 5}, new byte[]{28, 9}, new byte[]{29, 9}, new byte[]{30, 11}, new byte[]{31, 11}, new byte[]{32, 1} },
                  new byte[][] { new byte[]{26, 1}, new byte[]{27, 5}, new byte[]{28, 9}, new byte[]{29, 9}, new byte[]{30, 11}, new byte[]{31, 11}, new byte[]{32, 1} },
                  new byte[][] { new byte[]{27, 2}, new byte[]{28, 7}, new byte[]{29, 3}, new byte[]{30, 5}, new byte[]{31, 2}, new byte[]{32, 3} },
                  new byte[][] { new byte[]{27, 2}, new byte[]{28, 7}, new byte[]{29, 3}, new byte[]{30, 5}, new byte[]{31, 2}, new byte[]{32, 3} },
                  new byte[][] { new byte[]{27, 2}, new byte[]{28, 7}, new byte[]{29, 3}, new byte[]{30, 5}, new byte[]{31, 2}, new byte[]{32, 3} }
            } },
            {28,
            new byte[][][] {
                  new byte[][] { new byte[]{26, 1}, new byte[]{27, 6}, new byte[]{28, 15}, new byte[]{29, 17}, new byte[]{30, 12}, new byte[]{31, 5} },
                  new byte[][] { new byte[]{26, 1}, new byte[]{27, 6}, new byte[]{28, 15}, new byte[]{29, 17}, new byte[]{30, 12}, new byte[]{31, 5} },
                  new byte[][] { new byte[]{26, 1}, new byte[]{27, 6}, new byte[]{28, 15}, new byte[]{29, 17}, new byte[]{30, 12}, new byte[]{31, 5} },
                  new byte[][] { new byte[]{26, 3}, new byte[]{27, 6}, new byte[]{28, 5}, new byte[]{29, 12}, new byte[]{30, 5}, new byte[]{31, 8}, new byte[]{32, 3} },
                  new byte[][] { new byte[]{26, 3}, new byte[]{27, 6}, new byte[]{28, 5}, new byte[]{29, 12}, new byte[]{30, 5}, new byte[]{31, 8}, new byte[]{32, 3} },
                  new byte[][] { new byte[]{26, 3}, new byte[]{27, 6}, new byte[]{28, 5}, new byte[]{29, 12}, new byte[]{30, 5}, new byte[]{31, 8}, new byte[]{32, 3} }
            } },
            {40,
            new byte[][][] {
                  new byte[][] { new byte[]{27, 4}, new byte[]{28, 3}, new byte[]{29, 8}, new byte[]{30, 6}, new byte[]{31, 4}, new byte[]{32, 3} },
                  new byte[][] { new byte[]{27, 4}, new byte[]{28, 3}, new byte[]{29, 8}, new byte[]{30, 6}, new byte[]{31, 4}, new byte[]{32, 3} },
                  new byte[][] { new byte[]{25, 1}, new byte[]{27, 12}, new byte[]{28, 17}, new byte[]{29, 29}, new byte[]{30, 24}, new byte[]{31, 8}, new byte[]{32, 2} },
                  new byte[][] { new byte[]{25, 1}, new byte[]{27, 8}, new byte[]{28, 16}, new byte[]{29, 9}, new byte[]{30, 12}, new byte[]{31, 7}, new byte[]{32, 3} },
                  new byte[][] { new byte[]{27, 8}, new byte[]{28, 16}, new byte[]{29, 9}, new byte[]{30, 12}, new byte[]{31, 7}, new byte[]{32, 3} },
                  new byte[][] { new byte[]{27, 8}, new byte[]{28, 16}, new byte[]{29, 9}, new byte[]{30, 12}, new byte[]{31, 7}, new byte[]{32, 3} }
            } },
            {41,
            new byte[][][] {
                  new byte[][] { new byte[]{27, 25}, new byte[]{28, 100}, new byte[]{29, 25}, new byte[]{30, 10}, new byte[]{31, 3}, new byte[]{32, 1} },
                  new byte[][] { new byte[]{27, 25}, new byte[]{28, 100}, new byte[]{29, 25}, new byte[]{30, 10}, new byte[]{31, 3}, new byte[]{32, 1} },
                  new byte[][] { new byte[]{27, 25}, new byte[]{28, 100}, new byte[]{29, 25}, new byte[]{30, 10}, new byte[]{31, 3}, new byte[]{32, 1} },
                  new byte[][] { new byte[]{27, 25}, new byte[]{28, 100}, new byte[]{29, 25}, new byte[]{30, 10}, new byte[]{31, 3} },
                  new byte[][] { new byte[]{28, 100}, new byte[]{29, 25}, new byte[]{30, 10}, new byte[]{31, 3} },
                  new byte[][] { new byte[]{28, 100}, new byte[]{29, 25}, new byte[]{30, 10}, new byte[]{31, 3} }
            } },
            {42,
            new byte[][][] {
                  new byte[][] { new byte[]{28, 1}, new byte[]{29, 2}, new byte[]{30, 1}, new byte[]{31, 2} },
                  new byte[][] { new byte[]{28, 1}, new byte[]{29, 2}, new byte[]{30, 1}, new byte[]{31, 2} },
                  new byte[][] { new byte[]{25, 1}, new byte[]{28, 1}, new byte[]{29, 2}, new byte[]{30, 1}, new byte[]{31, 2} },
                  new byte[][] { new byte[]{28, 1}, new byte[]{29, 2}, new byte[]{30, 1}, new byte[]{31, 2} },
                  new byte[][] { new byte[]{29, 1}, new byte[]{30, 2}, new byte[]{31, 1}, new byte[]{32, 2} },
                  new byte[][] { new byte[]{29, 1}, new byte[]{30, 2}, new byte[]{31, 1}, new byte[]{32, 2} }
            } },
            {43,
            new byte[][][] {
                  new byte[][] { new byte[]{26, 1}, new byte[]{28, 4}, new byte[]{29, 6}, new byte[]{30, 4}, new byte[]{32, 2} },
                  new byte[][] { new byte[]{26, 1}, new byte[]{28, 4}, new byte[]{29, 6}, new byte[]{30, 4}, new byte[]{32, 2} },
                  new byte[][] { new byte[]{26, 1}, new byte[]{28, 4}, new byte[]{29, 6}, new byte[]{30, 4}, new byte[]{32, 2} },
                  new byte[][] { new byte[]{26, 1}, new byte[]{27, 3}, new byte[]{28, 4}, new byte[]{29, 6}, new byte[]{30, 4}, new byte[]{32, 2} },
                  new byte[][] { new byte[]{27, 2}, new byte[]{28, 4}, new byte[]{29, 6}, new byte[]{30, 4}, new byte[]{32, 2} },
                  new byte[][] { new byte[]{27, 2}, new byte[]{28, 4}, new byte[]{29, 6}, new byte[]{30, 4}, new byte[]{32, 2} }
            } },
            {44,
            new byte[][][] {
                  new byte[][] { new byte[]{26, 3}, new byte[]{27, 5}, new byte[]{28, 6}, new byte[]{29, 5}, new byte[]{30, 9}, new byte[]{31, 3}, new byte[]{32, 1} },
                  new byte[][] { new byte[]{26, 3}, new byte[]{27, 5}, new byte[]{28, 6}, new byte[]{29, 5}, new byte[]{30, 9}, new byte[]{31, 3}, new byte[]{32, 1} },
                  new byte[][] { new byte[]{26, 3}, new byte[]{27, 5}, new byte[]{28, 6}, new byte[]{29, 5}, new byte[]{30, 9}, new byte[]{31, 3}, new byte[]{32, 1} },
                  new byte[][] { new byte[]{27, 2}, new byte[]{28, 2}, new byte[]{29, 4}, new byte[]{30, 7} },
                  new byte[][] { new byte[]{28, 2}, new byte[]{29, 2}, new byte[]{30, 4}, new byte[]{31, 7} },
                  new byte[][] { new byte[]{28, 2}, new byte[]{29, 2}, new byte[]{30, 4}, new byte[]{31, 7} }
            } }
        };

            // Four rows of three shorts, with values from -2 to 1. Rows 0 and 1 are identical, as
            // are rows 2 and 3. Position by position, every entry here is less than or equal to
            // the matching entry of g_team_aims_mustwin.
            g_team_aims_drawok = new short[][] { new short[] { -1, 0, 0 }, new short[] { -1, 0, 0 }, new short[] { -2, -1, 1 }, new short[] { -2, -1, 1 } };
            // new short[3] yields {0,0,0}, so rows 0 and 1 are all zeros. Position by position,
            // every value lies between g_team_aims_drawok and g_team_aims_mustwin. For example,
            // row 3's {-1,1,1} is at least drawok's {-2,-1,1} and at most mustwin's {0,2,2}.
            g_team_aims_win = new short[][] { new short[3], new short[3], new short[] { 0, 0, 1 }, new short[] { -1, 1, 1 } };
            // The highest of the three tables. The first column is 0 in every row and the others
            // are 1 or 2, from {0,1,1} in row 0 up to {0,2,2} in rows 2 and 3. All three tables
            // share the four-by-three shape, so one row and column index works across them.
            g_team_aims_mustwin = new short[][] { new short[] { 0, 1, 1 }, new short[] { 0, 1, 2 }, new short[] { 0, 2, 2 }, new short[] { 0, 2, 2 } };
            // Color32 takes bytes 0 to 255 for red, green, blue and alpha. Alpha 255 makes every
            // colour here fully opaque. The selected background is a dark blue (8, 66, 120), and
            // the unselected one is white.
            selectedBackgroundColour = new Color32(8, 66, 120, 255);
            unselectedBackgroundColour = new Color32(255,255, 255, 255);
            // The attribute colours run from red (255, 0, 0) through orange (255, 132, 0) and
            // yellow (241, 225, 0) to two greens.
            attributeRedColour = new Color32(255,0,0, 255);
            attributeOrangeColour = new Color32(255,132,0, 255);
            attributeYellowColour = new Color32(241,225,0, 255);
            attributeGreenColour = new Color32(0, 255, 44, 255);
            // This green and the one above both have the green channel at 255. They differ only in
            // red (93 here, 0 above) and blue (0 here, 44 above).
            attributeDarkGreenColour= new Color32(93, 255, 0, 255);
            // Grey with 66 on every channel, fully opaque.
            attributeGreyColour = new Color32(66,66,66, 255);
            // Thirty-three three-letter codes. Every code used by the qualification, group and
            // extra cup tables above is in this list. CUP_DATA_ID_MAP below also uses ROM and EGY,
            // which are not.
            g_countrydata_playable_list = new List<string>() { "ENG", "ESP", "ITA", "GER", "FRA", "NED", "POR", "RUS", "SCO", "TUR", "GRE", "BEL", "SUI", "AUT", "UKR", "CRO", "POL", "CZE", "SCG", "DEN", "SWE", "NOR", "USA", "MEX", "BRA", "ARG", "COL", "CHI", "URU", "CHN", "JPN", "KOR", "AUS"};          
            
            // Group index 0 to 7, each with six int timestamps. Within each group the values never
            // decrease, and the last two are equal in every group, so both match day 3 slots share
            // one time. The latest group value is 1530298800, in group G.
            INTERNATIONAL_GROUP_DATES = new Dictionary<int, List<int>>() {
                //{"timestamp of match day 1, slot 1", "timestamp match day 1, slot 2", "timestamp match day 2, slot 1", "timestamp match day 2, slot 2", "timestamp match day 3, slot 1", "timestamp match day 3, slot 2"}
                {0, new List<int>() { 1529078400,1529154000, 1529521200, 1529596800, 1530025200, 1530025200 } }, //Group A
                {1, new List<int>() { 1529164800,1529175600, 1529586000, 1529607600, 1530039600, 1530039600 } }, //Group B
                {2, new List<int>() { 1529233200,1529254800, 1529672400, 1529683200, 1530111600, 1530111600 } }, //Group C
                {3, new List<int>() { 1529244000,1529265600, 1529694000, 1529769600, 1530126000, 1530126000 } }, //Group D
                {4, new List<int>() { 1529326800,1529348400, 1529758800, 1529780400, 1530212400, 1530212400 } }, //Group E
                {5, new List<int>() { 1529337600,1529413200, 1529856000, 1529866800, 1530198000, 1530198000 } }, //Group F
                {6, new List<int>() { 1529424000,1529434800, 1529845200, 1529931600, 1530298800, 1530298800 } }, //Group G
                {7, new List<int>() { 1529499600,1529510400, 1529942400, 1529953200, 1530284400, 1530284400 } }, //Group H
                
            };
            //{"timestamp of matchday 1", "timestamp of matchday 2", "timestamp of matchday 3", "timestamp of matchday 4", "timestamp of matchday 5", "timestamp of matchday 6", "timestamp of matchday 7", "timestamp of matchday 8"}
            INTERNATIONAL_LAST16_DATES = new List<int>() { 1530457200, 1530471600, 1530543600, 1530558000, 1530630000, 1530644400, 1530716400, 1530730800 };
            //{"timestamp of quarter"}  
            INTERNATIONAL_QUARTER_DATES = new List<int>() { 1530975600, 1530990000, 1531062000, 1531076400 };
            //{"timestamp of semi"}
            INTERNATIONAL_SEMI_DATES = new List<int>() { 1531335600, 1531422000 };
            // Both values are earlier than every group value, the earliest of which is 1529078400.
            // Across the stage lists the values keep rising: the last 16 start after the group
            // maximum 1530298800, the quarters after 1530730800 and the semis after 1531076400.
            // The list sizes halve from 8 to 4 to 2.
            INTERNATIONAL_FRIENDLY_DATES = new List<int>() { 1527969600, 1528401600 };
            //list of stadium data ids to determine which belong to the world cup
            INTERNATIONAL_STADIUMS = new List<int>()
            {
               Constants.INTERNATIONAL_FINAL_STADIUM,
               Constants.INTERNATIONAL_PLAYOFF_STADIUM,
               286, 285, 284, 759, 281, 684, 679, 283, 872
            };
            //list of clubs that the player can't control in a tournament
            INTERNATIONAL_RESTRICTED_CLUBS = new List<int>()
            {
                32, 13, 81, 74, 68, 20
            };

            // Both flags get their starting values at type initialization. The static constructor
            // never runs a second time, so resetting them later is up to whatever code writes
            // them.
            runOnce = true;
            isGameLoading = false;
            // Four message texts. List<string>.Contains matches a whole string exactly and
            // case-sensitively, so Contains does not find a longer message that merely includes
            // one of these texts.
            CONST_ERRORS_TO_IGNORE = new List<string>() 
            { 
                "Easy Save 2 Error: Unknown parameter", "EGL_BAD_ALLOC", "Cannot load image: download failed", "EGL_BAD_NATIVE_WINDOW" 
            };






            // Maps byte cup ids to a CupTypeData. Domestic entries carry a nation code and a
            // rating counted from 0 per nation. ENG alone has three (0, 1, 2), and SUI, AUT, CZE,
            // DEN, SWE, MEX, KOR and EGY have only 0. Continental entries hold the competition
            // enum's int value as a decimal string, not its name. EUROPA_LEAGUE alone gets rating
            // 1 among them. The keys are unordered and must stay unique, or Add throws during type
            // initialization.
            CUP_DATA_ID_MAP = new Dictionary<byte, CupTypeData>()
            {
                {2, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "ENG", rating = 0} },
                {3, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "ENG", rating = 1} },
                {4, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "ENG", rating = 2}},
                {23, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "ESP", rating = 0} },
                {66, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "ESP", rating = 1} },
                {5, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "ITA", rating = 0} },
                {80, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "ITA", rating = 1} },    
                {42, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "GER", rating = 0} },
                {92, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "GER", rating = 1} },
                {20, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "FRA", rating = 0} },
                {24, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "FRA", rating = 1} },
                {38, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "NED", rating = 0} },
                {46, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "NED", rating = 1} },
                {7, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "POR", rating = 0} },
                {12, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "POR", rating = 1} },
                {59, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "RUS", rating = 0} },
                {161, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "RUS", rating = 1} },
                {36, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "SCO", rating = 0} },
                {100, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "SCO", rating = 1} },
                {11, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "TUR", rating = 0} },
                {138, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "TUR", rating = 1} },
                {17, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "GRE", rating = 0} },
                {140, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "GRE", rating = 1} },
                {58, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "BEL", rating = 0} },
                {155, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "BEL", rating = 1} },
                {74, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "SUI", rating = 0} },
                {61, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "AUT", rating = 0} },  
                {190, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "UKR", rating = 0} },
                {206, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "UKR", rating = 1} },
                {18, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "ROM", rating = 0} },
                {40, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "ROM", rating = 1} },
                {27, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "CRO", rating = 0} },
                {156, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "CRO", rating = 1} },
                {45, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "POL", rating = 0} },
                {77, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "POL", rating = 1} },
                {153, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "CZE", rating = 0} },
                {29, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "SCG", rating = 0} },
                {44, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "SCG", rating = 1} },
                {65, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "DEN", rating = 0} },
                {70, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "SWE", rating = 0} },
                {83, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "NOR", rating = 0} },
                {135, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "NOR", rating = 1} },
                {128, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "USA", rating = 0} },
                {137, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "USA", rating = 1} },
                {87, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "MEX", rating = 0} },   
                {9, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "BRA", rating = 0} },
                {203, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "BRA", rating = 1} },
                {32, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "ARG", rating = 0} },
                {131, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "ARG", rating = 1} },
                {43, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "COL", rating = 0} },
                {56, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "COL", rating = 1} },
                {53, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "CHI", rating = 0} },
                {169, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "CHI", rating = 1} },
                {14, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "JPN", rating = 0} },
                {71, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "JPN", rating = 1} },
                {126, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "KOR", rating = 0} },
                {82, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "CHN", rating = 0} },
                {99, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "CHN", rating = 1} },
                {110, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "AUS", rating = 0} },
                {204, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "AUS", rating = 1} },
                {76, new CupTypeData(){ typeId = CupTypeID.DomesticCup, id = "EGY", rating = 0} },
                {30, new CupTypeData(){ typeId = CupTypeID.ContinentalCup, id = ((int)ContinentalCompetitionId.CHAMPIONS_LEAGUE).ToString(), rating = 0} },
                {94, new CupTypeData(){ typeId = CupTypeID.ContinentalCup, id = ((int)ContinentalCompetitionId.EUROPA_LEAGUE).ToString(), rating = 1} },
                {28, new CupTypeData(){ typeId = CupTypeID.ContinentalCup, id = ((int)ContinentalCompetitionId.COPA_LIBERTADORES).ToString(), rating = 0} },
                {34, new CupTypeData(){ typeId = CupTypeID.ContinentalCup, id = ((int)ContinentalCompetitionId.ASIAN_CHAMPIONS_LEAGUE).ToString(), rating = 0} }

            };
            
        }
    }
}
