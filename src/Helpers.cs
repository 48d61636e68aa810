using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// Small helpers shared by the game's code and screens.
    /// </summary>
    public static class Helpers {
        /// <summary>
        /// Works out every league table of the season from its played fixtures.
        /// </summary>
        public static void calculateTableEntries() {
            Season season = Game.instance.g_season;
            Dictionary<int, League> leagues = new Dictionary<int, League>();
            foreach (League league in season.Leagues) {
                league.ClearTable();
                leagues.Add(league.LeagueDataID, league);
            }
            foreach (FixtureSet set in season.Schedule.schedule) {
                foreach (Fixture fixture in set.Fixtures) {
                    if (fixture.competitiontype == (int)CompetitionType.NATIONAL && fixture.possession[0] != 0) {
                        leagues[fixture.competitionid].AddResult(fixture);
                    }
                }
            }
            foreach (League league in season.Leagues) {
                league.SortTable();
            }
        }

        /// <summary>
        /// The season's table of that league.
        /// </summary>
        public static League GetLeagueFromSeason(int leaguedataid) {
            return Game.instance.g_season.Leagues.Find(l => l.LeagueDataID == leaguedataid);
        }

        /// <summary>
        /// The clubs in an order drawn with the game's random stream.
        /// </summary>
        public static List<short> Draw(List<short> clubs) {
            List<short> pot = new List<short>(clubs);
            List<short> drawn = new List<short>();
            while (pot.Count > 0) {
                int pick = Game.instance.Random.GetRand(0, pot.Count - 1);
                drawn.Add(pot[pick]);
                pot.RemoveAt(pick);
            }
            return drawn;
        }

        /// <summary>
        /// The name of a league (type 2), a cup of the country (3) or a continental competition
        /// (4).
        /// </summary>
        public static string getCompetitionName(int competitiontype, int competitionid, int countryid) {
            switch (competitiontype) {
                case (int)CompetitionType.NATIONAL:
                    return LeagueData.GetName(competitionid);
                case (int)CompetitionType.CUP:
                    return Game.instance.g_CupData[Game.instance.g_CountryData[countryid].Code][competitionid].Name;
                case (int)CompetitionType.CONTINENTAL:
                    return ContinentalComp.GetName(competitionid);
                default:
                    throw new ArgumentOutOfRangeException("competitiontype");
            }
        }

        // Image URLs: the current name pack's base URL and the file name.
        public static string GetClubImageUrl(string filename) {
            return Game.instance.NamePackClubImageURL + filename;
        }

        public static string GetLeagueImageUrl(string filename) {
            return Game.instance.NamePackLeagueImageURL + filename;
        }

        public static string GetCupImageUrl(string filename) {
            return Game.instance.NamePackCupImageURL + filename;
        }

        public static string GetPlayerImageUrl(string filename) {
            return Game.instance.NamePackPlayerImageURL + filename;
        }

        public static bool WebRequestSuccessful(WWW www) {
            return string.IsNullOrEmpty(www.error);
        }

        /// <summary>
        /// "RRGGBB" or "RRGGBBAA" as a colour.
        /// </summary>
        public static Color HexToColour(string hex) {
            float r = int.Parse(hex.Substring(0, 2), NumberStyles.HexNumber) / 255f;
            float g = int.Parse(hex.Substring(2, 2), NumberStyles.HexNumber) / 255f;
            float b = int.Parse(hex.Substring(4, 2), NumberStyles.HexNumber) / 255f;
            float a = hex.Length >= 8 ? int.Parse(hex.Substring(6, 2), NumberStyles.HexNumber) / 255f : 1f;
            return new Color(r, g, b, a);
        }

        /// <summary>
        /// 1st, 2nd, 3rd, 4th ... 11th, 12th, 13th ... 21st.
        /// </summary>
        public static string GetOrdinalString(int number) {
            string suffix = "th";
            if (number % 100 < 11 || number % 100 > 13) {
                switch (number % 10) {
                    case 1: suffix = "st"; break;
                    case 2: suffix = "nd"; break;
                    case 3: suffix = "rd"; break;
                }
            }
            return number + suffix;
        }

        /// <summary>
        /// The value as JSON, for logs.
        /// </summary>
        public static string ObjectStringify(object value) {
            return System.Text.Json.JsonSerializer.Serialize(value);
        }

        // Markers for code paths that are not (fully) carried over; they only log.
        public static void NotImplemented() {
            Game.LogConsole("Not implemented: " + new System.Diagnostics.StackFrame(1).GetMethod().Name);
        }

        public static void NotFullyPorted() {
            Game.LogConsole("Not fully ported: " + new System.Diagnostics.StackFrame(1).GetMethod().Name);
        }

        public static void Deprecated() {
            Game.LogConsole("Deprecated: " + new System.Diagnostics.StackFrame(1).GetMethod().Name);
        }

        /// <summary>
        /// The date as the device's language writes a short date.
        /// </summary>
        public static string FormatShortDateForVersion(DateTime date) {
            return date.ToString("d", CultureInfo.CreateSpecificCulture(GetLocale()));
        }

        /// <summary>
        /// The culture name of the game's language, the default one (Constants.DEFAULT_LANGUAGE;
        /// its "en_EN" written "en-EN").
        /// </summary>
        public static string GetLocale() {
            return Constants.DEFAULT_LANGUAGE["default"].Replace('_', '-');
        }

        /// <summary>
        /// A money amount in the player's currency (PlayerPrefs "prefcurrency", a
        /// CONST_CURRENCY_SYMBOLS id, 1 by default); the short form in thousands (K) or millions (M).
        /// </summary>
        public static string GetValueText(int amount, bool shortForm) {
            short currency = (short)PlayerPrefs.GetInt("prefcurrency", 1);
            double value = amount * Constants.CONST_CURRENCY_CONVERSION[currency];
            string formatted;
            if (!shortForm) formatted = value.ToString("#,0", CultureInfo.InvariantCulture);
            else if (Math.Abs(value) >= 1000000) formatted = (value / 1000000).ToString("0.#", CultureInfo.InvariantCulture) + "M";
            else if (Math.Abs(value) >= 1000) formatted = (value / 1000).ToString("0.#", CultureInfo.InvariantCulture) + "K";
            else formatted = value.ToString("0", CultureInfo.InvariantCulture);
            return Constants.CONST_CURRENCY_SYMBOLS[currency] + formatted;
        }

        public static bool HasInternetConnection() {
            return Application.internetReachability != NetworkReachability.NotReachable;
        }

        public static void ShowToast(string text) {
            UI.GetInstance().getToast().Show(text);
        }

        /// <summary>
        /// Adds the amount to the managed club's cash and its transfer budget.
        /// </summary>
        public static void AddToBudgets(double amount) {
            ManagedClub club = Game.GetCurrentUserClub(Game.instance.g_currUser);
            club.Balance += amount;
            club.TransferBudget += amount;
        }
    }
}
