/*
 * Tests the game's side jobs: name packs, image loading, stadium figures and constants. Each fact
 * starts a fresh game with TestGame.Start, drives it, advances the engine with EngineHost frames
 * and then checks game state and TestGame.Exceptions. A downloaded name pack changes nothing until
 * frames have passed, while pack 16 takes effect at once. Images go through the LoadImage,
 * GetClubImages and GetLeagueTableImages coroutines, which share a cache dictionary keyed by file
 * name and fall back to sprites chosen by the URL prefix passed as the type. RunLoadImage wraps
 * one LoadImage run for the image fact.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using cyberio;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests {
    // The game's jobs beside the start (ModelTests): name packs, images, stadium data and constants.
    public class GameTests {
        [Fact]
        public void AWebPackIsAppliedOnlyOnceDownloadedAndTheBundledOneAtOnce() {
            Game game = TestGame.Start();
            // The server is emptied first so the customer created next is the only one and its
            // DataPackId starts unset.
            GameServer.Reset();
            Customer me = GameServer.CreateCustomer("Me");
            // Storing the customer id under prefservercid is what ties the game's server calls to
            // this customer, so the DataPackId check further down reads the right record.
            PlayerPrefs.SetString("prefservercid", me.Id.ToString());
            short club = game.g_ClubDataIDLookup[31];

            // Pack 20 must be fetched first, so straight after the call the current pack is still
            // 16. Three frames are enough for the download to finish and the pack to apply.
            game.ChangeNamePack(20, "Shield Pack");
            Assert.Equal(16, game.CurrentNamePackID);
            EngineHost.Frames(3);
            Assert.Equal(20, game.CurrentNamePackID);
            Assert.Equal("Shield Pack", game.CurrentNamePackName);
            Assert.Equal("Nethholt Rovers", Club.GetName(club));
            // The choice is recorded twice: on the server customer and in PlayerPrefs under
            // selectednamepackid.
            Assert.Equal(20, GameServer.GetCustomer(me.Id).DataPackId);
            Assert.Equal(20, PlayerPrefs.GetInt("selectednamepackid"));

            // Pack 16 with an empty name is applied in the same call, with no frames run, and the
            // club name goes back at once.
            game.ChangeNamePack(16, "");
            Assert.Equal(16, game.CurrentNamePackID);
            Assert.Equal("Nethholt United", Club.GetName(club));
            Assert.Empty(TestGame.Exceptions());
        }

        [Fact]
        public void AGermanCustomerWhoNeverChangedPackDownloadsTheDefaultOneWhenChoosingIt() {
            Game game = TestGame.Start();
            // With the country code set to DE, choosing pack 16 is fetched like a web pack instead
            // of using the bundled names. After three frames the club shows a name the bundled
            // pack does not give.
            game.CustomerCountryCode = "DE";
            game.ChangeNamePack(16, "");
            EngineHost.Frames(3);
            Assert.Equal("SV Nethholt", Club.GetName(game.g_ClubDataIDLookup[31]));
            Assert.Empty(TestGame.Exceptions());
        }

        [Fact]
        public void AnUnknownPackLeavesTheNamesAndAOneRecordSectionGivesGenericNames() {
            Game game = TestGame.Start();
            short club = game.g_ClubDataIDLookup[31];
            // An unknown pack id 99 is tried and, after the frames, the current pack stays 16, the
            // names are unchanged and nothing is thrown.
            game.ChangeNamePack(99, "Missing");
            EngineHost.Frames(3);
            Assert.Equal("Nethholt United", Club.GetName(club));
            Assert.Equal(16, game.CurrentNamePackID);
            Assert.Empty(TestGame.Exceptions());

            // Data fed straight to ProcessNamePackData, with no download, replaces names as soon
            // as it is parsed. Here the player with key 1 gets the forename "Player" and the club
            // looked up by 31 gets "Club 31".
            game.ProcessNamePackData("1\u00031\u0003Solo\u0003Name\u0001" + "31\u0003Only Club\u0003x.png");
            Assert.Equal("Player", game.g_PlayerData[1].Forename);
            Assert.Equal("Club 31", Club.GetName(club));
        }

        /// <summary>
        /// Puts a new Image on a fresh GameObject, starts LoadImage for it with an empty fifth
        /// argument and runs two frames so the fetch can finish. The image is returned so its
        /// sprite can be compared with the cache entry.
        /// </summary>
        static Image RunLoadImage(Game game, string url, string name, Dictionary<string, Cache> cache, string type) {
            Image image = new GameObject("img").AddComponent<Image>();
            game.StartCoroutine(game.LoadImage(url, name, image, cache, "", type));
            EngineHost.Frames(2);
            return image;
        }

        [Fact]
        public void ImagesAreCachedByNameFetchedAgainAfterADayAndFallBackByPrefix() {
            Game game = TestGame.Start();
            // The clubs prefix is used both in the URL and as the type, and the type picks the
            // fallback sprite for a failed or unusable load.
            const string clubs = "https://images.example/images/logos/clubs/";
            var cache = new Dictionary<string, Cache>();
            Image first = RunLoadImage(game, clubs + "a.png", "a.png", cache, clubs);
            Assert.True(first.enabled);
            Assert.Same(first.sprite, cache["a.png"].sprite);
            // A second load of the same name returns the very sprite object stored before, so it
            // came from the cache and not from a new fetch.
            Assert.Same(first.sprite, RunLoadImage(game, clubs + "a.png", "a.png", cache, clubs).sprite);

            // Backdating dateStored by two days makes the entry stale. The next load fetches a new
            // sprite and overwrites the cache entry with it.
            cache["a.png"].dateStored = DateTime.Now.AddDays(-2);
            Image refreshed = RunLoadImage(game, clubs + "a.png", "a.png", cache, clubs);
            Assert.NotSame(first.sprite, refreshed.sprite);
            Assert.Same(refreshed.sprite, cache["a.png"].sprite);

            // A .gif under the clubs type ends with MissingClubImage as its sprite.
            Assert.Same(ImageController.MissingClubImage, RunLoadImage(game, clubs + "b.gif", "b.gif", cache, clubs).sprite);
            // An unreachable URL with the players prefix as type gets MissingPlayerImage. The
            // image stays enabled and nothing is cached under the name.
            Image failed = RunLoadImage(game, "https://nowhere.example/p.png", "p.png", cache, "https://players.example/images/player/");
            Assert.Same(ImageController.MissingPlayerImage, failed.sprite);
            Assert.True(failed.enabled);
            Assert.False(cache.ContainsKey("p.png"));
        }

        [Fact]
        public void ClubAndLeagueTableImagesFillTheCache() {
            Game game = TestGame.Start();
            var cache = new Dictionary<string, Cache>();
            // The dictionary maps URL to cache name. After four frames only the reachable URL has
            // an entry, so a failed fetch adds no key.
            game.StartCoroutine(game.GetClubImages(new Dictionary<string, string> {
                { "https://images.example/images/logos/clubs/c1.png", "c1" },
                { "https://nowhere.example/c2.png", "c2" } }, cache, ""));
            EngineHost.Frames(4);
            Assert.Equal(new[] { "c1" }, cache.Keys.ToArray());

            Image gif = new GameObject("gif").AddComponent<Image>();
            Image png = new GameObject("png").AddComponent<Image>();
            // Each request carries its own Image. The .gif gets the missing club sprite, while the
            // .png is both cached and shown on its image.
            game.StartCoroutine(game.GetLeagueTableImages(new List<LeagueTablesScreen.LeagueImageRequest> {
                new LeagueTablesScreen.LeagueImageRequest { filename = "l.gif", fileURL = "https://images.example/l.gif", image = gif },
                new LeagueTablesScreen.LeagueImageRequest { filename = "l.png", fileURL = "https://images.example/l.png", image = png } }, cache, ""));
            EngineHost.Frames(4);
            Assert.Same(ImageController.MissingClubImage, gif.sprite);
            Assert.Same(png.sprite, cache["l.png"].sprite);
        }

        [Fact]
        public void StadiumPiecesHoldTheirSeatsAndBuildFasterWithTheRedevelopmentFacility() {
            Game game = TestGame.Start();
            // The second argument does not give a rising scale: 0, 2 and 1 give 1000, 500 and 0
            // seats.
            Assert.Equal(1000, StadiumStaticData.GetStadiumPieceCapacity(1, 0));
            Assert.Equal(500, StadiumStaticData.GetStadiumPieceCapacity(1, 2));
            Assert.Equal(0, StadiumStaticData.GetStadiumPieceCapacity(1, 1));
            Assert.Equal(56, StadiumStaticData.GetStadiumPieceBuildDays(2, 4));
            // The managed club's FacilityLevels entry 61 is read when GetStadiumPieceBuildDays is
            // called, not at start. The same call gives 56 days before this line and 39 after it.
            game.ManagedClub[game.g_currUser].FacilityLevels[61] = 3;
            Assert.Equal(39, StadiumStaticData.GetStadiumPieceBuildDays(2, 4));
            Assert.Equal(29, StadiumStaticData.GetStadiumPieceBuildDays(2, 3));
        }

        [Fact]
        public void ConstantsListPositionsAndDescriptions() {
            Assert.Equal(16, Constants.GetAllPlayerPositions().Distinct().Count());
            // p & -p keeps only the lowest set bit, so equality holds only for a power of two or
            // zero. For example 8 & -8 = 8, but 12 & -12 = 4. With 16 distinct values, every
            // position is its own bit.
            Assert.All(Constants.GetAllPlayerPositions(), p => Assert.Equal(p & -p, p));
            Assert.Equal(21, Constants.GetAllPlayerDescriptions().Length);
            Assert.NotEmpty(Constants.CONST_FACILITY_TECH_TREES);
        }
    }
}
