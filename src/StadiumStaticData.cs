/*
 * Defines the stadium data types and looks up seat counts and build days for one stadium piece
 * from its level and position. Position picks the kind of piece: multiples of 4 are stands, other
 * even positions are goals, and odd positions are corners. Build days are cut by ten percent per
 * level of a facility read through Facilities. GetFallbackStadium picks a layout from ALL_STADIUMS
 * for a club by comparing its stadium size with the stadium sizes of the clubs mapped to each key.
 */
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

        /// <summary>
        /// Level indexes STADIUM_PIECE_CAPACITIES directly, so it must be a valid index into that
        /// table. For example, pos 4 reads standAmount, pos 6 reads goalAmount and pos 3 reads
        /// cornerAmount.
        /// </summary>
        public static int GetStadiumPieceCapacity(int level, int pos)
        {
            int result;
            // Multiples of 4 are also even, so this test has to come before the even check.
            if (pos % 4 == 0)
            {
                result = StadiumStaticData.STADIUM_PIECE_CAPACITIES[level].standAmount;
            }
            else
            {
                if (pos % 2 == 0)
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

        /// <summary>
        /// Level indexes STADIUM_PIECE_CONSTRUCT_DAYS directly, and the branch that reads the table
        /// is chosen by position, as in GetStadiumPieceCapacity.
        /// </summary>
        public static int GetStadiumPieceBuildDays(int level, int pos)
        {
            // Every branch below overwrites this 7.
            int days = 7;
            if (pos % 4 == 0)
            {
                days = StadiumStaticData.STADIUM_PIECE_CONSTRUCT_DAYS[level].standDays;
            }
            else
            {
                if (pos % 2 == 0)
                {
                    days = StadiumStaticData.STADIUM_PIECE_CONSTRUCT_DAYS[level].goalDays;
                }
                else
                {
                    days = StadiumStaticData.STADIUM_PIECE_CONSTRUCT_DAYS[level].cornerDays;
                }
            }
            // Each level of the facility removes ten percent of the base days.
            float reductionPercent = Facilities.GetFacilityLevel(61) * 10;
            float baseDays = days;
            // For example, facility level 3 gives 30, so a 20-day base becomes RoundToInt(20 - 0.3
            // * 20) = 14.
            days = Mathf.RoundToInt(baseDays - reductionPercent / 100f * baseDays);
            return days;
        }

        /// <summary>
        /// Returns at once on the first candidate with exactly the same size. Otherwise it returns
        /// the candidate whose stadium size is nearest to this club's stadium size.
        /// </summary>
        public static StadiumStaticData.StadiumBuilding GetFallbackStadium(short clubID)
        {
            int stadiumDataID = Club.GetStadiumDataID(clubID);
            int size = StadiumData.GetSize(stadiumDataID);
            Dictionary<short, short> clubInGameAndWikiIDs = Club.GetClubInGameAndWikiIDs();
            int clubDataID = Club.GetClubDataID(clubID);
            short bestKey = -1;
            int bestSize = -1;
            int bestDifference = 0;
            int difference = 0;
            int candidateSize = 0;
            int candidateStadiumDataID = 0;
            foreach (KeyValuePair<short, StadiumStaticData.StadiumBuilding> stadium in StadiumStaticData.ALL_STADIUMS)
            {
                // Keys of ALL_STADIUMS are looked up in the map from Club.GetClubInGameAndWikiIDs,
                // and the mapped value is used as a club ID. Keys without an entry in the map are
                // skipped.
                if (clubInGameAndWikiIDs.ContainsKey(stadium.Key))
                {
                    candidateStadiumDataID = Club.GetStadiumDataID(clubInGameAndWikiIDs[stadium.Key]);
                    string name = StadiumData.GetName(candidateStadiumDataID);
                    candidateSize = StadiumData.GetSize(candidateStadiumDataID);
                    if (candidateSize == size)
                    {
                        return stadium.Value;
                    }
                    // These branches take the absolute size difference. For example, size 30000
                    // against a candidate of 28000 gives 2000.
                    if (candidateSize < size)
                    {
                        difference = size - candidateSize;
                    }
                    else
                    {
                        difference = candidateSize - size;
                    }
                    if (bestKey == -1)
                    {
                        bestKey = stadium.Key;
                        bestDifference = difference;
                        bestSize = candidateSize;
                    }
                    else
                    {
                        // Strict less-than keeps the earlier candidate on a tie, so which of two
                        // equally close layouts wins depends on the order in which the dictionary
                        // is enumerated.
                        if (difference < bestDifference)
                        {
                            bestKey = stadium.Key;
                            bestDifference = difference;
                            bestSize = candidateSize;
                        }
                    }
                }
            }
            // If no key was mapped, bestKey stays -1 and this lookup needs an entry under -1.
            return StadiumStaticData.ALL_STADIUMS[bestKey];
        }
    }
}
