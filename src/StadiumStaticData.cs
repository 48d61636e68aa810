using System.Collections.Generic;
using UnityEngine;

namespace cyberio
{
    public partial class StadiumStaticData
    {
        /// <summary>
        /// The seats a stadium piece of one level holds, by kind of piece. Corners come first:
        /// level 1 has none.
        /// </summary>
        public class StadiumCapacities
        {
            public int cornerAmount;
            public int goalAmount;
            public int standAmount;

            public StadiumCapacities(int cornerAmount, int goalAmount, int standAmount)
            {
                this.cornerAmount = cornerAmount;
                this.goalAmount = goalAmount;
                this.standAmount = standAmount;
            }
        }

        /// <summary>
        /// The days it takes to build a stadium piece up to one level, by kind of piece, corners
        /// first.
        /// </summary>
        public class StadiumBuildTimes
        {
            public int cornerDays;
            public int goalDays;
            public int standDays;

            public StadiumBuildTimes(int cornerDays, int goalDays, int standDays)
            {
                this.cornerDays = cornerDays;
                this.goalDays = goalDays;
                this.standDays = standDays;
            }
        }

        /// <summary>
        /// A stadium layout: the level (0-8) of each of its eight pieces, position 0 to 7 (stands
        /// at multiples of 4, goal ends at the other even positions, corners at the odd ones), and
        /// a 0/1 flag for each piece.
        /// </summary>
        public class StadiumBuilding
        {
            public byte[] pieceLevels;
            public byte[] pieceFlags;

            public StadiumBuilding(byte[] pieceLevels, byte[] pieceFlags)
            {
                this.pieceLevels = pieceLevels;
                this.pieceFlags = pieceFlags;
            }
        }

        public static int GetStadiumPieceCapacity(int level, int pos)
        {
            // Positions that are multiples of 4 are stands, other even positions are goal ends,
            // and odd positions are corners.
            bool flag = pos % 4 == 0;
            int result;
            if (flag)
            {
                result = StadiumStaticData.STADIUM_PIECE_CAPACITIES[level].standAmount;
            }
            else
            {
                bool flag2 = pos % 2 == 0;
                if (flag2)
                {
                    result = StadiumStaticData.STADIUM_PIECE_CAPACITIES[level].goalAmount;
                }
                else
                {
                    result = StadiumStaticData.STADIUM_PIECE_CAPACITIES[level].cornerAmount;
                }
            }
            return result;
        }

        public static int GetStadiumPieceBuildDays(int level, int pos)
        {
            int num = 7;
            bool flag = pos % 4 == 0;
            if (flag)
            {
                num = StadiumStaticData.STADIUM_PIECE_CONSTRUCT_DAYS[level].standDays;
            }
            else
            {
                bool flag2 = pos % 2 == 0;
                if (flag2)
                {
                    num = StadiumStaticData.STADIUM_PIECE_CONSTRUCT_DAYS[level].goalDays;
                }
                else
                {
                    num = StadiumStaticData.STADIUM_PIECE_CONSTRUCT_DAYS[level].cornerDays;
                }
            }
            float num2 = Facilities.GetFacilityLevel(61) * 10;
            float num3 = num;
            // Each level of facility 61 cuts build time by 10%, rounded to the nearest day. For
            // example, 20 days at level 3 gives 20 - 0.3 * 20 = 14 days.
            num = Mathf.RoundToInt(num3 - num2 / 100f * num3);
            return num;
        }

        /// <summary>
        /// Picks the stadium whose mapped club's stadium size is nearest to this club's stadium
        /// size.
        /// </summary>
        public static StadiumStaticData.StadiumBuilding GetFallbackStadium(short clubID)
        {
            int stadiumDataID = Club.GetStadiumDataID(clubID);
            int size = StadiumData.GetSize(stadiumDataID);
            Dictionary<short, short> clubInGameAndWikiIDs = Club.GetClubInGameAndWikiIDs();
            int clubDataID = Club.GetClubDataID(clubID);
            short key = -1;
            int num = -1;
            int num2 = 0;
            int b = 0;
            int num3 = 0;
            int stadiumDataID2 = 0;
            foreach (KeyValuePair<short, StadiumStaticData.StadiumBuilding> keyValuePair in StadiumStaticData.ALL_STADIUMS)
            {
                // Stadium keys with no in-game club mapping are skipped.
                bool flag = !clubInGameAndWikiIDs.ContainsKey(keyValuePair.Key);
                if (!flag)
                {
                    stadiumDataID2 = Club.GetStadiumDataID(clubInGameAndWikiIDs[keyValuePair.Key]);
                    string name = StadiumData.GetName(stadiumDataID2);
                    num3 = StadiumData.GetSize(stadiumDataID2);
                    bool flag2 = num3 == size;
                    if (flag2)
                    {
                        // An exact size match ends the search at once.
                        return keyValuePair.Value;
                    }
                    bool flag3 = num3 < size;
                    if (flag3)
                    {
                        b = size - num3;
                    }
                    else
                    {
                        b = num3 - size;
                    }
                    bool flag4 = key == -1;
                    if (flag4)
                    {
                        key = keyValuePair.Key;
                        num2 = b;
                        num = num3;
                    }
                    else
                    {
                        // Strict less-than means the earliest candidate in enumeration order wins
                        // a tie.
                        bool flag5 = b < num2;
                        if (flag5)
                        {
                            key = keyValuePair.Key;
                            num2 = b;
                            num = num3;
                        }
                    }
                }
            }
            // If no key was mapped, key stays -1 and this lookup needs an entry under -1.
            return StadiumStaticData.ALL_STADIUMS[key];
        }
    }
}
