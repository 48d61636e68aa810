using System;
using System.Collections.Generic;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The game's texts, read from Resources/Translation: one "key=text" a line, '#' starts a
    /// comment line, "\n" in a text stands for a line break. A key with no text gives the key
    /// back. Texts hold placeholders as {Name}, filled by TemplateReplace.
    /// </summary>
    public static class Translation {
        static Dictionary<string, string> texts;

        public static string GetText(string key) {
            if (texts == null) Load();
            string text;
            return texts.TryGetValue(key, out text) ? text : key;
        }

        /// <summary>
        /// Puts each value in place of its {key} in the text.
        /// </summary>
        public static string TemplateReplace(string text, Dictionary<string, string> values) {
            foreach (KeyValuePair<string, string> kvp in values) {
                text = text.Replace("{" + kvp.Key + "}", kvp.Value);
            }
            return text;
        }

        static void Load() {
            texts = new Dictionary<string, string>();
            TextAsset table = Resources.Load("Translation") as TextAsset;
            foreach (string rawLine in table.ToString().Split('\n')) {
                string line = rawLine.TrimEnd('\r');
                if (line.Length == 0 || line[0] == '#') continue;
                int split = line.IndexOf('=');
                texts[line.Substring(0, split)] = line.Substring(split + 1).Replace("\\n", "\n");
            }
        }

        /// <summary>
        /// Translates the title of a screen; false when the screen has none.
        /// </summary>
        public static bool TranslateScreenName(GameObject screen, int screenId) {
            string key;
            if (!Constants.ScreenNames.TryGetValue(screenId, out key)) return false;
            screen.GetComponent<UnityEngine.UI.Text>().text = GetText(key);
            return true;
        }

        // The side bar's fixed labels, as "path under the side bar=text key".
        static readonly string[] sideBarLabels = {
            "Menu/Panel/Club=club", "Menu/Panel/Tactics=tactics", "Menu/Panel/Facilities=facilities",
            "Menu/Panel/Competitions=competitions", "Menu/Panel/Transfers=transfers", "Menu/Panel/Shop=shop",
            "Menu/Panel/Search=search", "Menu/Settings=settings",
            "ClubTabs/SquadTab=squad", "ClubTabs/TacticsTab=tactics", "ClubTabs/ScheduleTab=schedule",
            "ClubTabs/ClubTransfersTab=club-transfers", "ClubTabs/FinanceTab=finances", "ClubTabs/ManagerTab=manager",
            "FacilitiesTabs/Overview=facilities", "FacilitiesTabs/Training=training", "FacilitiesTabs/Scouting=scouting",
            "FacilitiesTabs/Youth=youth-players", "FacilitiesTabs/Stadium=stadium",
            "TransfersTabs/AllTransfers=all-transfers", "TransfersTabs/TransferList=transfer-list",
            "TransfersTabs/LoanList=loan-list", "TransfersTabs/ShortList=shortlist",
            "SearchTabs/SearchPlayer=player-search", "SearchTabs/SearchWorld=world-search",
            "ShopTabs/Bundles=bundles", "ShopTabs/Cash=cash", "ShopTabs/Overview=shop", "ShopTabs/Points=club-points",
            "ShopTabs/Credits=credits", "ShopTabs/Spotlight=spotlight",
            "OppClubTabs/SquadTab=squad", "OppClubTabs/ScheduleTab=schedule", "OppClubTabs/ClubTransfersTab=transfers",
            "OppClubTabs/StadiumTab=stadium", "OppClubTabs/TakeoverTab=takeover",
            "SettingsTabs/Settings=settings", "SettingsTabs/SaveTab=save", "SettingsTabs/LoadTab=load", "SettingsTabs/Exit=exit"
        };

        public static void TranslateSideBar(GameObject sideBar) {
            foreach (string label in sideBarLabels) {
                string[] pathAndKey = label.Split('=');
                sideBar.transform.Find(pathAndKey[0] + "/Text").GetComponent<UnityEngine.UI.Text>().text = GetText(pathAndKey[1]);
            }
        }

        /// <summary>
        /// The youth screen's fixed label: its title.
        /// </summary>
        public static void TranslateYouthScreen(GameObject youthScreen) {
            youthScreen.transform.Find("Title/Text").GetComponent<UnityEngine.UI.Text>().text = GetText("youth-academy");
        }
    }
}
