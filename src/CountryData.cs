using System;

namespace cyberio {
    /// <summary>
    /// A country of the game, keyed in Game.g_CountryData by its association id. Code is the
    /// three-letter code the Constants tables use (ENG, ESP ...).
    /// </summary>
    public class CountryData {
        public int AssociationID;
        public string Code;
        public string Name;
        public string Nationality;
        public int Continent;
        public bool Popular;

        public static int GetContinent(int associd) {
            return Game.instance.g_CountryData[associd].Continent;
        }

        /// <summary>
        /// The country with this code, or null when the game has none.
        /// </summary>
        public static CountryData getCountryDataFromCode(string code) {
            foreach (CountryData country in Game.instance.g_CountryData.Values) {
                if (country.Code == code) return country;
            }
            return null;
        }

        public static string GetName(int associd) {
            return Game.instance.g_CountryData[associd].Name;
        }

        public static string GetNationality(int associd) {
            return Game.instance.g_CountryData[associd].Nationality;
        }
    }
}
