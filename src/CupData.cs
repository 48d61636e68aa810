using System;
using System.Collections.Generic;

namespace cyberio {
    /// <summary>
    /// A domestic cup of the game, in Game.g_CupData[country code][Slot]. Each season it is a
    /// knockout between the clubs of the listed divisions, starting in StartMonth.
    /// </summary>
    public class CupData {
        public string CountryCode;
        public int Slot;
        public string Name;
        public string LogoFilename;
        public byte StartMonth;
        public List<byte> Divisions = new List<byte>();

        /// <summary>
        /// Takes the name pack record: id, name, logo file name.
        /// </summary>
        public void LoadNamePack(string[] detail) {
            Name = detail[1];
            LogoFilename = detail[2];
        }
    }
}
