using System;

namespace cyberio {
    /// <summary>
    /// A player of the game, keyed in Game.g_PlayerData by his in-game id; PlayerDataID is his
    /// id in the data and the name packs. Position is one bit of Constants.GetAllPlayerPositions
    /// (1 the goalkeeper), Description one of Constants.GetAllPlayerDescriptions. Rating and
    /// Potential run to 99. Height in metres, weight in kg; Foot 0 right, 1 left, 2 both. The
    /// playing attributes are on the match engine's 0-1 scale. fitness is 0-100.
    /// </summary>
    public class PlayerData {
        public int PlayerDataID;
        public string Forename;
        public string Surname;
        public string PhotoFileName;

        public int Position;
        public byte Description;
        public byte Rating;
        public byte Potential;
        public DateTime DateOfBirth;
        public float Height;
        public int Weight;
        public int Foot;
        public int HairStyle;
        public int HairColour;
        public int SkinColour;
        public int FacialHair;

        public float Pace;
        public float Passing;
        public float Finishing;
        public float Penalties;
        public float Dribbling;
        public float Tackling;
        public float Control;
        public float Composure;
        public float Positioning;
        public float AerialAbility;
        public float OneOnOnes;
        public float SavingPenalties;

        public byte fitness;

        /// <summary>
        /// Takes the name pack record: id, forename, surname, photo file name.
        /// </summary>
        public void LoadNamePack(string[] detail) {
            Forename = detail[1];
            Surname = detail[2];
            PhotoFileName = detail[3];
        }

        public static int GetPreferredPosition(int playerid) {
            return Game.instance.g_PlayerData[playerid].Position;
        }
    }
}
