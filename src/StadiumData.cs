namespace cyberio {
    /// <summary>
    /// A stadium of the game, keyed in Game.g_StadiumData; StadiumDataID is its id in the data
    /// and the name packs. Capacity in seats.
    /// </summary>
    public class StadiumData {
        public int StadiumDataID;
        public string Name;
        public int Capacity;

        /// <summary>
        /// Takes the name pack record: id, name.
        /// </summary>
        public void LoadNamePack(string[] detail) {
            Name = detail[1];
        }

        public static int GetSize(int stadiumid) {
            return Game.instance.g_StadiumData[stadiumid].Capacity;
        }

        public static string GetName(int stadiumid) {
            return Game.instance.g_StadiumData[stadiumid].Name;
        }
    }
}
