/*
 * Runs the example as a desktop player by feeding it a script of host commands as standard input
 * and capturing what it prints. It then checks the desktop league table, the side bar's hover
 * menus and tab links, and a save-and-load round trip. A second test checks that confirming Exit
 * stops the program from reading further commands. Dispose sets the game back to a phone after
 * each test.
 */
using System;
using System.IO;
using System.Linq;
using cyberio;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Tests {
    // The desktop build: the host's `desktop` argument makes the player a desktop one, and the game starts
    // with the desktop home screen and side bar.
    public class DesktopTests : IDisposable {
        /// <summary>
        /// Path prefix of the side bar's objects; each side-bar Hover and Click below appends a
        /// path to it.
        /// </summary>
        const string SideBar = "OverlayCanvas/SideBar/";

        // The example run as a desktop player on these commands; what it printed.
        static string Run(TextReader commands) {
            EngineHost.Reset();
            // The console streams are kept so the finally block can restore them even if Main
            // throws; otherwise later tests would read and print through this run's reader and
            // writer.
            TextReader stdin = Console.In;
            TextWriter stdout = Console.Out;
            var output = new StringWriter();
            // Whatever Main leaves unread stays in the caller's reader, which the exit test relies
            // on.
            Console.SetIn(commands);
            Console.SetOut(output);
            try {
                Program.Main(new[] { "desktop" });
            }
            finally {
                Console.SetIn(stdin);
                Console.SetOut(stdout);
            }
            return output.ToString();
        }

        // Back to a phone for the tests that follow.
        public void Dispose() {
            // xUnit disposes each test's instance after it runs, so every following test starts as
            // a phone player again.
            EngineHost.Reset();
            Game.isDesktop = false;
        }

        static void Hover(string path) {
            // Fires only the first trigger of the object's EventTrigger, with null event data,
            // which is what a pointer entering the item would raise.
            GameObject.Find(path).GetComponent<EventTrigger>().triggers[0].callback.Invoke(null);
        }

        static void Click(string path) {
            // A frame is run after each click, so changes the game applies on its next frame are
            // in place before the assertions.
            TestGame.Click(path);
            EngineHost.Frame();
        }

        [Fact]
        public void TheDesktopBuildStartsOnItsLeagueTableAndSideBar() {
            Run(new StringReader("frames 2\n"));
            Assert.True(Game.isDesktop);
            Game game = Game.instance;
            UI ui = UI.GetInstance();
            League league = Helpers.GetLeagueFromSeason(Club.GetLeagueDataId(Game.GetCurrentUserClubID()));
            Transform rows = GameObject.Find("GameCanvas/overviewScreen/LeftElements/Stats/Container/LeagueTable/LeagueContainer_Desktop/ScrollView/DesktopLeaguePanel").transform;
            // Only active rows are compared, so spare rows in the panel are ignored; their names
            // must follow the league's ClubIX order.
            Assert.Equal(Enumerable.Range(0, league.NumClubs).Select(i => Club.GetName(league.ClubID[league.ClubIX[i]])),
                rows.Cast<Transform>().Where(r => r.gameObject.activeSelf).Select(r => r.Find("ClubName").GetComponent<Text>().text));

            Hover(SideBar + "Menu/Panel/Club");
            Assert.True(ui.clubTabs.activeSelf);
            Hover(SideBar + "Menu/Panel/Settings");
            // Hovering Settings after Club leaves only the settings tabs open: one side-bar menu
            // is shown at a time.
            Assert.Equal(new[] { false, true }, new[] { ui.clubTabs, ui.settingsTabs }.Select(t => t.activeSelf));
            foreach (var (tab, screen) in new[] { ("ClubTabs/ScheduleTab", Constants.Screens.CLUB_FIXTURES), ("FacilitiesTabs/Youth", Constants.Screens.YOUTH),
                ("CompetitionTabs/LeagueTab", Constants.Screens.LEAGUE_TABLES), ("TransfersTabs/LoanList", Constants.Screens.TRANSFER_MANAGER),
                ("SearchTabs/SearchClub", Constants.Screens.SEARCH_CLUB) }) {
                Click(SideBar + tab);
                Assert.Equal(screen, ui.g_currentscreen);
            }
            // Back must return to TRANSFER_MANAGER, the screen opened just before SEARCH_CLUB.
            Click(SideBar + "Menu/Panel/BackBtn");
            Assert.Equal(Constants.Screens.TRANSFER_MANAGER, ui.g_currentscreen);
            Click(SideBar + "Menu/Panel/Newsfeed");
            Assert.Equal("News", TestGame.Text("NewsFeedModal(Clone)/TopPanel/Title"));
            Click("NewsFeedModal(Clone)/BottomPanel/Close");

            DateTime date = game.CurrentDate;
            Click(SideBar + "SettingsTabs/SaveTab");
            Click("SaveLoadModal(Clone)/BottomPanel/Slots/Slot0");
            // The date is moved on three days after saving, so a load that restored nothing would
            // fail the equality check below.
            game.CurrentDate = date.AddDays(3);
            Click(SideBar + "SettingsTabs/LoadTab");
            Click("SaveLoadModal(Clone)/BottomPanel/Slots/Slot0");
            Assert.Equal(date, game.CurrentDate);
            Assert.Equal(Constants.Screens.CLUB_OVERVIEW, ui.g_currentscreen);
            Assert.Empty(TestGame.Exceptions());
        }

        [Fact]
        public void ExitEndsTheProgramOnceConfirmed() {
            var commands = new StringReader("frames 2\nclick " + SideBar + "SettingsTabs/Exit\nshow ConfirmModal(Clone)/BottomPanel/Text\n" +
                "click ConfirmModal(Clone)/BottomPanel/Confirm\nshow OverlayCanvas/TopBar\n");
            // The show command prints the confirm text after ": ", and nothing is printed after
            // it.
            Assert.EndsWith(": " + Translation.GetText("exit-game-text") + Environment.NewLine, Run(commands));
            // The final show line is still unread, proving the program stopped reading commands
            // once exit was confirmed.
            Assert.Equal("show OverlayCanvas/TopBar", commands.ReadLine());
        }
    }
}
