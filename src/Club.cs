using System;
using System.Collections.Generic;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// A club of the game, keyed in Game.g_ClubData by its in-game id ClubID (from 1; 0 means no
    /// club). ClubDataID is its id in the data and the name packs, and the key of its layout in
    /// StadiumStaticData.ALL_STADIUMS. KitID/AwayKitID are ClubKitStyle
    /// values. StadiumID is its stadium's key in Game.g_StadiumData.
    /// </summary>
    public class Club {
        public short ClubID;
        public short ClubDataID;
        public string Name;
        public string LogoFilename;
        public int LeagueDataID;
        public int StadiumID;
        public Color HomeColour1;
        public Color HomeColour2;
        public Color AwayColour1;
        public Color AwayColour2;
        public byte KitID;
        public byte AwayKitID;

        /// <summary>
        /// Takes the name pack record: id, name, logo file name.
        /// </summary>
        public void LoadNamePack(string[] detail) {
            Name = detail[1];
            LogoFilename = detail[2];
        }

        public static string GetName(short clubid) {
            return Game.instance.g_ClubData[clubid].Name;
        }

        /// <summary>
        /// The club's name as a link to its club screen: in bold, the text's button opens it.
        /// </summary>
        public static string GetLink(short clubid) {
            return "<b>" + GetName(clubid) + "</b>";
        }

        public static Int16 GetAssociationID(short clubid) {
            return (Int16)Game.instance.g_LeagueData[Game.instance.g_ClubData[clubid].LeagueDataID].AssociationID;
        }

        public static int GetLeagueDataId(short clubid) {
            return Game.instance.g_ClubData[clubid].LeagueDataID;
        }

        /// <summary>
        /// 0 for the top division, 1 for the one below...
        /// </summary>
        public static byte GetDivision(short clubid) {
            return (byte)(Game.instance.g_LeagueData[GetLeagueDataId(clubid)].Division - 1);
        }

        /// <summary>
        /// The club's place in its league table this season, 1 for the leader.
        /// </summary>
        public static byte GetLeaguePosition(short clubid) {
            return (byte)Helpers.GetLeagueFromSeason(GetLeagueDataId(clubid)).GetPosition(clubid);
        }

        public static short GetClubDataID(short clubid) {
            return Game.instance.g_ClubData[clubid].ClubDataID;
        }

        /// <summary>
        /// Each club's data id (the ALL_STADIUMS key) with its in-game id.
        /// </summary>
        public static Dictionary<short, short> GetClubInGameAndWikiIDs() {
            return new Dictionary<short, short>(Game.instance.g_ClubDataIDLookup);
        }

        public static int GetStadiumDataID(short clubid) {
            return Game.instance.g_ClubData[clubid].StadiumID;
        }

        public static ClubKitStyle GetKitStyle(byte kitid) {
            return (ClubKitStyle)kitid;
        }

        public static List<int> GetPlayers(short clubid) {
            return ClubPlayer.GetPlayers(clubid);
        }

        /// <summary>
        /// The mean rating of the club's players.
        /// </summary>
        public static Int16 GetAverageRating(short clubid) {
            List<int> players = ClubPlayer.GetPlayers(clubid);
            int total = 0;
            foreach (int playerid in players) total += Player.GetRating(playerid);
            return (Int16)(total / players.Count);
        }

        /// <summary>
        /// The crowd the club draws at home on that date: its squad's average rating less 20, as
        /// a percentage of its stadium (a side rated 80 fills three quarters of it).
        /// </summary>
        public static Int32 GetAttendance(short clubid, DateTime date) {
            return StadiumData.GetSize(GetStadiumDataID(clubid)) * Math.Min(100, GetAverageRating(clubid) - 20) / 100;
        }

        /// <summary>
        /// The credits it costs to take over the club: 25 a point of its squad's average rating.
        /// </summary>
        public static int GetTakeoverPrice(short clubid) {
            return GetAverageRating(clubid) * 25;
        }
    }
}
