using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

using Random = UnityEngine.Random;
using Google.Play.Review;
using Facebook.Unity;
using Facebook.MiniJSON;
using System.Text;
using UnityEngine.Networking;
using AYellowpaper;
using UnityEngine.Events;
using UnityEngine.Analytics;
using GooglePlayGames.BasicApi;
using UnityEngine.SceneManagement;
using GooglePlayGames;

namespace cyberio{
	public partial class Game : MonoBehaviour {

		public void sendScheduledMessages(){
			int numsent = 0;
			DateTime currdate = CurrentDate;
			// Until the earliest scheduled date is reached, the whole list is skipped.
			if(g_nextScheduledMessageDate <= currdate){
                int scheduledmessagescount = g_scheduledMessages.Count;
				for(int i = 0; i < scheduledmessagescount; i++){
					if(g_scheduledMessages[i].date <= currdate){
						// Team of the month passes its type id and data as two separate arguments.
						// Every other message passes everything after the type id as the params
						// array.
						if((Int16)g_scheduledMessages[i].typeAndParams[0] == (Int16)(MessageId.EVENT_TEAM_OF_THE_MONTH)){
							// this is a special message as the data needs to be a type too
							Messages.Add((Int16)g_scheduledMessages[i].typeAndParams[0], g_scheduledMessages[i].typeAndParams[1], g_scheduledMessages[i].typeAndParams[2]);
						} else Messages.Add((Int16)g_scheduledMessages[i].typeAndParams[0], g_scheduledMessages[i].typeAndParams.Slice<object>(1,g_scheduledMessages[i].typeAndParams.Count-1).ToArray<object>());
						numsent++;
					}
				}

				// This assumes the list is kept in date order: the due messages counted in the
				// loop are taken to be the first ones, and they are dropped by position.
				g_scheduledMessages.RemoveRange(0,numsent);

				// With MinValue the date gate above always passes, so an empty list is checked
				// again on every call (zero iterations).
				if(g_scheduledMessages.Count == 0) g_nextScheduledMessageDate = DateTime.MinValue;
				else g_nextScheduledMessageDate = g_scheduledMessages[0].date;
			}

		}

        /* we want to show the player a message with some context on their current situation; either:
         *      when they are in top 5
         *      when they are in top 5 in europe (and their club can qualify for europe by comp rules)
         *      when they are in promotion position, but that's not the top club in their league
         *      when they are in a relegation zone
         */
		public void sendUserProgressMessage(){
			Int16 clubid = GetCurrentUserClubID();
			Int16 associd = Club.GetAssociationID(clubid);
			byte pos = Club.GetLeaguePosition(clubid);
			byte div = Club.GetDivision(clubid);
			int continent = CountryData.GetContinent(Club.GetAssociationID(clubid));
			int leaguedataid = Club.GetLeagueDataId(clubid);
			byte numteams = g_LeagueData[leaguedataid].NumTeams;
			string message = null;
			// Integer division: with 20 teams, positions below 10 count as the top half.
			if(pos < (numteams / 2)){
				if(div == 0 && continent == (int)ContinentID.EUROPE) message = Translation.GetText("string-msg-progress-top-half-top-table-europe");
				else if(pos <= 5) message = Translation.GetText("string-msg-progress-top-5-january-window");
				else message = Translation.GetText("string-msg-progress-promotion-place-not-top-league");
			}else if(pos > numteams - g_LeagueData[leaguedataid].NumRelegated){
				message = Translation.GetText("string-msg-progress-relegation-zone");
			}
			if(message != null){
				Messages.Add((Int16)MessageId.PROGRESS_GENERIC, message);
			}
		}

        /// <summary>
        /// A month over (on the 1st of the next): the team of that month in the managed club's
        /// league is the goalkeeper and the ten outfield players with the best average performance
        /// in its played league fixtures (an empty squad slot holds id 0); it is kept under the
        /// season's start year and its message scheduled three days later. In January a club that
        /// has played league games hears how its season goes.
        /// </summary>
        public void SendMonthEndMessages() {
            DateTime month = CurrentDate.Date.AddMonths(-1);
            short clubid = GetCurrentUserClubID();
            List<Fixture> played = g_season.Schedule.schedule.SelectMany(s => s.Fixtures).Where(f => f.competitiontype == (int)CompetitionType.NATIONAL
                && f.competitionid == Club.GetLeagueDataId(clubid) && f.possession[0] != 0).ToList();
            List<int> ranked = played.Where(f => f.Time.Year == month.Year && f.Time.Month == month.Month)
                .SelectMany(f => f.tm1_playerid.Select((id, i) => (id, started: f.tm1_timestarted[i], perf: f.tm1_performance[i]))
                    .Concat(f.tm2_playerid.Select((id, i) => (id, started: f.tm2_timestarted[i], perf: f.tm2_performance[i]))))
                .Where(p => p.started >= 0 && p.id != 0).GroupBy(p => p.id, p => (int)p.perf).OrderByDescending(g => g.Average()).Select(g => g.Key).ToList();
            if (ranked.Count > 0) {
                int year = Association.GetSeasonStartDate(ManagedCountry, g_season.SeasonID).Year;
                if (!g_TeamOfTheMonth.ContainsKey(year)) g_TeamOfTheMonth[year] = new TeamOfTheMonth();
                g_TeamOfTheMonth[year].Months[month.Month] = ranked.Where(id => g_PlayerData[id].Position == 1).Take(1)
                    .Concat(ranked.Where(id => g_PlayerData[id].Position != 1).Take(10)).ToList();
                ScheduledMessage message = new ScheduledMessage { date = CurrentDate.Date.AddDays(3), typeAndParams = { (Int16)MessageId.EVENT_TEAM_OF_THE_MONTH, month.Month, g_TeamOfTheMonth[year] } };
                g_scheduledMessages.Insert(g_scheduledMessages.FindLastIndex(m => m.date <= message.date) + 1, message);
                g_nextScheduledMessageDate = g_scheduledMessages[0].date;
            }
            if (CurrentDate.Month == (int)Months.JANUARY && played.Any(f => f.clubid.Contains(clubid))) {
                Helpers.calculateTableEntries();
                sendUserProgressMessage();
            }
        }

        // This is used to bring a users save game up to the current date - if they haven't logged in for a long while, we need to do end of season calcs.
        public void BringSeasonsUpToDate(){

            Helpers.NotFullyPorted();

            DateTime currDate = CurrentDate;
            int currMonth = currDate.Month;

            Game.LogConsole("Game::bringSeasonsUpToDate() - current date: "+currDate+" current month: "+currMonth);

            // knock two hours off the current date to protect against currentdate telling us its the new month
            currDate = currDate.AddHours(-2);

            Game.LogConsole("Game::bringSeasonsUpToDate() - taken an hour off current date, now: "+currDate);

            List<int> assocsToProcess = new List<int>();
            int associdscount = this.ChosenCountries.Count;
            for(int i = 0; i < associdscount; i++){
                int associd = ChosenCountries[i];
                LeagueData topdiv = Association.GetTopDivision(associd);
                if(topdiv == null) {
                    Game.LogConsole("WARNING: GAME_bringSeasonsUpToDate() - Top division was null for associd: ' + associd + ' - not bringing seasons up to date");
                }else{
                    
                    byte seasonstart = topdiv.SeasonOneStart;
                    byte seasonend = topdiv.SeasonOneEnd;

                    Game.LogConsole("Game::bringSeasonsUpToDate() - season end month: "+seasonend);

					// currMonth was read before the two-hour shift, so this test and the
					// retirement and continental calls below use the unshifted month. Only the
					// season lookups use the shifted date.
					if(currMonth == seasonstart){
                        Game.LogConsole("Game::bringSeasonsUpToDate() - found association "+associd+" is due to start a new season this month. Addding to list of assocs to process");              
                        assocsToProcess.Add(associd);                 
                    }
                }
            }

            int numassocstoprocess = assocsToProcess.Count;

            Game.LogConsole("Game::bringSeasonsUpToDate() - found "+numassocstoprocess+" associations that need to be brought up to date");

			bool trackSeasonComplete = true;

            for(int i = 0; i < numassocstoprocess; i++){
                int associd = assocsToProcess[i];

				List<string> seasonids = Association.GetAllSeasonIDsForDate(associd, currDate);
				string seasonid = String.Empty;

				if(seasonids.Count > 0){
					// When several seasons cover the date, the last id is taken as the one ending
					// now.
					seasonid = seasonids[seasonids.Count-1];

					if(Season.SeasonLogExists(associd, seasonid)){
						SeasonLog seasonlog = Season.CreateOrGetSeasonLog(associd, seasonid);
						Season.ProcessSeasonLog(associd,seasonlog);
					}else {
						LogConsole("Game::BringSeasonsUpToDate() - no seasonlog existed for season "+seasonid+" of assoc "+associd+" - pretty sure this is bad");
					}
				}

                string newseasonid = Season.GetNextSeasonID(seasonid);
                // A history entry for the new season must exist before Season.Init. Indexing
                // CareerHistory assumes the managed club already has a career entry.
                if (!instance.ManagedProfile.CareerHistory[instance.ManagedClub[instance.g_currUser].ClubID].seasonHistory.ContainsKey(newseasonid))
                    instance.ManagedProfile.CareerHistory[instance.ManagedClub[instance.g_currUser].ClubID].seasonHistory.Add(newseasonid, new SeasonHistory());

                DateTime seasonStartDate = Association.GetSeasonStartDate(associd,seasonid);
				int seasonStartYear = seasonStartDate.Year;

				// Team-of-the-month data is keyed by the year the finished season started.
				if (g_TeamOfTheMonth.ContainsKey(seasonStartYear))
				{
					Messages.Add((Int16)MessageId.EVENT_TEAM_OF_THE_MONTH, g_TeamOfTheMonth[seasonStartYear]);
				}

                Season.Init(newseasonid, this.g_season, associd, Association.GetSeasonStartDate(associd,newseasonid),false);

				// track first season complete
				if (trackSeasonComplete)
				{
                    NumSeasonsPlayed++;
					NumSeasonsPlayedThisSave++;

					Game.TrackCustomEvent(NumSeasonsPlayedThisSave, NumSeasonsPlayed, "SeasonComplete");

					// The counter goes up by one per call at most, so each milestone fires when it
					// reaches exactly 5 or 10.
					if (NumSeasonsPlayedThisSave == 5)
					{
						string custId = PlayerPrefs.GetString("prefservercid");
						Dictionary<string, object> eventValues = new Dictionary<string, object>
						{
							{ "custId", custId },
							{ "SlotNum", Save.currentSlot }
						};
						// AppsFlyer takes string values, so the slot number is converted here.
						// Unity Analytics and the Facebook call take the object dictionary.
						AppsFlyerPluginWrapper.TrackRichEvent("FifthSeasonComplete", new Dictionary<string, string>
						{ 
							{"custId", custId }, {"SlotNum", Save.currentSlot.ToString()}
						});
						Analytics.CustomEvent("FifthSeasonComplete", eventValues);
						FacebookManager.CustomEvent("FifthSeasonComplete", eventValues);
					}
					else if (NumSeasonsPlayedThisSave == 10)
					{
						string custId = PlayerPrefs.GetString("prefservercid");
						Dictionary<string, object> eventValues = new Dictionary<string, object>
						{
							{ "custId", custId },
							{ "SlotNum", Save.currentSlot }
						};
						AppsFlyerPluginWrapper.TrackRichEvent("TenthSeasonComplete", new Dictionary<string, string>
						{
							{ "custId", custId }, { "SlotNum", Save.currentSlot.ToString() }
						});
						Analytics.CustomEvent("TenthSeasonComplete", eventValues);
						FacebookManager.CustomEvent("TenthSeasonComplete", eventValues);
					}
					trackSeasonComplete = false;
				}

            }

            // Tables are recalculated only after every association has started its new season.
            // Retirements and continental draws come after that.
            Helpers.calculateTableEntries();

            ProcessMonthsRetirementsAndRespawns(currMonth);            

            ReInitialiseContinentalCompetitions(currDate, currMonth);


            LogConsole("Game::bringSeasonsUpToDate() - done");
        }




        public void ProcessMonthsRetirementsAndRespawns(int currentMonth){

            // update the player respawn profile (for this new season, in the process of season swap, where NOW is still the PREVIOUS SEASON!)
            instance.g_player_respawnprofile.FillRespawnProfile();
            
            List<int> assocsToRetire = new List<int>();
            List<int> retiredPlayers = new List<int>();

            //-- find associd with leagues that are due to process this month

            foreach(int leagueid in g_LeagueData.Keys){

                LeagueData currleague = g_LeagueData[leagueid];

                int associd = currleague.AssociationID;
                string seasonid = instance.g_association[this.ManagedClub[g_currUser].AssociationID].CurrentSeason;

                // only top division can retire the players in the assoc
                if(currleague.Division == 1){
                    DateTime seasonstartdate = Association.GetSeasonStartDate(associd, seasonid);

                    Game.LogConsole("Game::BringSeasonsUpToDate() - association: "+CountryData.GetName(associd) +" ("+associd+"); currentMonth: "+currentMonth+" seasonStartMonth: "+seasonstartdate.Month);
                    if(currentMonth == seasonstartdate.Month){

                        DebugTools.AddRespawnLogMessage("Game::ProcessMonthsRetirementsAndRespawns() Adding Country to assocsToRetire List: "+ CountryData.GetName(associd) + " (" +associd+")");

                        Game.LogConsole("Game::BringSeasonsUpToDate() - Process Association!");
                        assocsToRetire.Add(associd);
                    }
                }
            }

            // Q: WHY? A: No season for free agency..
            if(currentMonth == (int)Months.AUGUST){
                DebugTools.AddRespawnLogMessage("Game::ProcessMonthsRetirementsAndRespawns() Adding Free Agents to assocsToRetire List: code "+(byte)AssocId.FREE_AGENTS);
                assocsToRetire.Add((int)AssocId.FREE_AGENTS);
            }

            DebugTools.AddRespawnLogMessage("Game::ProcessMonthsRetirementsAndRespawns() assocsToRetire Array: "+Helpers.ObjectStringify(assocsToRetire));

            // retire some players
            for(int i = 0; i < assocsToRetire.Count; i++){
                // Retired ids from every association build up in one list, so respawning runs once
                // for all of them.
                Player.RetireAssoc(assocsToRetire[i], retiredPlayers);
            }

            //-- respawn players
            DebugTools.AddRespawnLogMessage("Game::ProcessMonthsRetirementsAndRespawns() playersToRespawn: (retired players) count = "+retiredPlayers.Count()+ " Array = "+Helpers.ObjectStringify(retiredPlayers));

            Player.Respawn(retiredPlayers);

            DebugTools.AddRespawnLogMessage("Game::ProcessMonthsRetirementsAndRespawns() finished.");
        }



		public void UpdateGlobalSeason(int associd, string seasonid){
			Helpers.Deprecated();
        }

		public NextFixtureInfo GetNextFixture(Int16 clubid){
			return GetNextFixture(clubid, null);
		}
		public NextFixtureInfo GetNextFixture(Int16 clubid, int? comptype){
			// Club id 0 means no club. Callers must handle null, which is also returned when no
			// fixture is found.
			if(clubid == 0) return null; // if Player.GetClubId returns 0 - return null

			Int16 associd = Club.GetAssociationID(clubid);

			DateTime currdate = CurrentDate;

			FixtureSetList fixlist = g_season.Schedule.schedule;

			NextFixtureInfo nextfixture = new NextFixtureInfo();

			int schedulecount = fixlist.Count();
			for(int i = 0; i < schedulecount; i++){ // for each set in the fixture schedule
				// The first matching set in schedule order is returned. It is the next fixture
				// only while the schedule stays in date order. A set at exactly the current time
				// still counts.
				if(fixlist[i].Date >= currdate){ // if the fixset's date is in the future
					int fixturecount = fixlist[i].Fixtures.Count;
					for(int j = 0; j < fixturecount; j++){ // for each fixture in this fixset
						if(fixlist[i].Fixtures[j].clubid[0] == clubid || fixlist[i].Fixtures[j].clubid[1] == clubid){ // if this fixture has this club as home or away team
							if(comptype != null){
								if(fixlist[i].Fixtures[j].competitiontype != comptype || comptype == null){
									continue;
								}
							}
							// Fixtures found here are never tied to a league entry.
							nextfixture.leaguedataid = null;
							nextfixture.date = fixlist[i].Date;
							nextfixture.fixture = fixlist[i].Fixtures[j];
							return nextfixture;
						}
					}
				}
			}
			return null;
		}






		public void SetStartDate(int LeagueDataID){
            Game.LogConsole("Game::setStartDate - leaguedataid: "+LeagueDataID);
            this.StartDate = DateTime.MinValue;
            this.StartDate = Association.GetFirstSeasonDetails(this.g_LeagueData[LeagueDataID].AssociationID).StartDate;
            // knock one off the date, to make the game start the day before all the games start
            this.StartDate = this.StartDate.AddDays(-1);
            // setup a time for the game to kick off in (again to make sure the game starts before all the fixtures do)
            this.StartDate = new DateTime(this.StartDate.Year, this.StartDate.Month, this.StartDate.Day, 14, 0, 0);
            this.CurrentDate = this.StartDate;
        }

        
        
		// if a continental competition is due to be initialised, do it
        public static void ReInitialiseContinentalCompetitions(DateTime currentdate, int currentMonth){
          
            foreach(ContinentalComp continentalCompetition in instance.g_continentalCompetitions.Values){

				if (continentalCompetition is null)
				{
					continue;
				}

                // Champions League and Europa League are set up two months before their start
                // month, and other competitions one month before. Example: a September start
                // triggers the Champions League in July.
                int monthsearly = 1;
                if(continentalCompetition.competitionid == (int)ContinentalCompetitionId.CHAMPIONS_LEAGUE || continentalCompetition.competitionid == (int)ContinentalCompetitionId.EUROPA_LEAGUE)
                    monthsearly = 2;

				if (continentalCompetition.startmonth == currentMonth + monthsearly && 
				   continentalCompetition.competitionid != (int)ContinentalCompetitionId.COPA_SUDAMERICANA){

					LogConsole("Game::initialiseContinentalCompetitions() - continental comp id: " + continentalCompetition.competitionid + " is due to be inited");
					// Only the first listed continent is used to pick associations.
					int continent = continentalCompetition.continents[0];
					foreach (int associd in instance.g_CountryData.Keys)
					{
						if (instance.g_CountryData[associd].Popular && CountryData.GetContinent(associd) == continent)
						{
							// The season is looked up one month ahead, so the new season is picked
							// up rather than the one ending.
							List<string> seasonids = Association.GetAllSeasonIDsForDate(associd, currentdate.AddMonths(1));

							// only run if associations exists for date
							if (seasonids.Count > 0)
							{
								string seasonid = seasonids[seasonids.Count - 1];
								if (continentalCompetition.SeasonID != seasonid)
								{
									Game.LogConsole("Game::initialiseContinentalCompetitions() - continental comp has not been inited yet for the new season (" + seasonid + ")- initing");
									continentalCompetition.Init(seasonid);
								}
                                else
                                {
									Game.LogConsole("Game::initialiseContinentalCompetitions() - continental comp has already been inited for new season (" + seasonid + ") - breaking out");
								}
								// The first popular association with a season decides the season
								// id. The SeasonID check makes repeat calls in the same month do
								// nothing.
								break;
							}
						}
					}
				}
            }
        }

        /// <summary>
        /// Continue (the top bar): the game moves on a day at a time to the day of the managed
        /// club's next fixture. Each day's games are played; each new day starts at midnight,
        /// within the two hours BringSeasonsUpToDate takes off, and brings the seasons up to date
        /// when it starts a month, moves the cups and continental competitions on (their draws
        /// and stages), delivers the scheduled messages and cleans the inbox. On the
        /// fixture's day the other games of the day are played, the match is set up (PreFixture,
        /// g_fixInfo, the live scores and table) and its scene loaded.
        /// </summary>
        public void ContinueToNextFixture() {
            short clubid = GetCurrentUserClubID();
            NextFixtureInfo next;
            while ((next = GetNextFixture(clubid)) == null || next.date.Date > CurrentDate.Date) {
                PlayFixtures(CurrentDate.Date.AddDays(1), null);
                CurrentDate = CurrentDate.Date.AddDays(1);
                if (CurrentDate.Day == 1) SendMonthEndMessages();
                if (CurrentDate.Day == 1) BringSeasonsUpToDate();
                foreach (Cup cup in g_season.Cups) cup.NextDay(g_season.Schedule, CurrentDate);
                foreach (ContinentalComp competition in g_continentalCompetitions.Values) competition.NextDay(CurrentDate);
                sendScheduledMessages();
                Messages.CleanupInbox();
            }
            Fixture fixture = next.fixture;
            CurrentDate = next.date;
            // The live table starts from the tables before the day's games.
            Helpers.calculateTableEntries();
            League league = Helpers.GetLeagueFromSeason(fixture.competitionid);
            g_LiveTable = fixture.competitiontype == (int)CompetitionType.NATIONAL ? league.ClubIX.Select(ix => league.ClubID[ix]).ToList()
                : fixture.competitiontype == (int)CompetitionType.CONTINENTAL ? g_continentalCompetitions[fixture.competitionid].Groups.Find(g => g.Contains(clubid)) : null;
            g_allGames = PlayFixtures(CurrentDate.Date.AddDays(1), fixture);
            g_LiveScores = g_allGames.FindAll(f => f.competitiontype == fixture.competitiontype && f.competitionid == fixture.competitionid);
            PreFixture(fixture, fixture.Time);
            g_fixInfo = BuildFixInfo(fixture);
            g_matchday_nextfix = fixture;
            SceneManager.LoadScene("Match");
        }

        /// <summary>
        /// Plays on the match engine, with no screen, every game not yet played that kicks off
        /// before until, but except, set up by PreFixture and saved as the match on show is;
        /// returns them.
        /// </summary>
        List<Fixture> PlayFixtures(DateTime until, Fixture except) {
            List<Fixture> played = new List<Fixture>();
            foreach (FixtureSet set in g_season.Schedule.schedule) {
                if (set.Date >= until) break;
                foreach (Fixture fixture in set.Fixtures) {
                    if (fixture == except || fixture.possession[0] != 0) continue;
                    PreFixture(fixture, fixture.Time);
                    g_fixInfo = BuildFixInfo(fixture);
                    cMatch match = PlayFixtureOnEngine(fixture, g_fixInfo, g_matchday_seed);
                    SaveResult(fixture, match.matchStats, match.soccerEngine.matchSetup);
                    played.Add(fixture);
                }
            }
            return played;
        }

        /// <summary>
        /// Stores a match's result in its fixture (SaveFixtureFromSE, with g_fixInfo that
        /// match's) and gives its players what it gave them: an injury keeps a player out for its
        /// length in days from the match day; a red card, and every fifth yellow card in the
        /// competition, bans him for one match more.
        /// </summary>
        public void SaveResult(Fixture fixture, cMatchStats matchStats, cMatchSetup matchSetup) {
            SaveFixtureFromSE(ref fixture, matchStats, matchSetup);
            foreach (Injury injury in fixture.injury) {
                if (injury.length > 0) g_injuries[injury.playerid] = fixture.Time.Date.AddDays(injury.length);
            }
            List<int> banned = fixture.red.ConvertAll(card => card.playerid);
            foreach (GameEvent card in fixture.yellow) {
                int yellows = g_season.Schedule.schedule.Sum(set => set.Fixtures.Sum(f => f.competitiontype == fixture.competitiontype &&
                    f.competitionid == fixture.competitionid ? f.yellow.Count(y => y.playerid == card.playerid) : 0));
                if (yellows % 5 == 0) banned.Add(card.playerid);
            }
            Dictionary<int, int> bans = GetMatchBans(fixture.countryid, fixture.competitiontype, fixture.competitionid);
            foreach (int playerid in banned) bans[playerid] = (bans.ContainsKey(playerid) ? bans[playerid] : 0) + 1;
        }

        /// <summary>
        /// The bans that hold in a competition: a continental competition's own, none for the
        /// world cup (an empty table), else the association's for its league and cups.
        /// </summary>
        public static Dictionary<int, int> GetMatchBans(int associd, int competitiontype, int competitionid) {
            if (competitiontype == (int)CompetitionType.CONTINENTAL) return instance.g_continentalCompetitions[competitionid].matchban;
            return competitiontype == (int)CompetitionType.WORLDCUP ? new Dictionary<int, int>() : instance.g_association[associd].MatchBan;
        }

        /// <summary>
        /// Full time of the match on show: its result is saved as the day's other games were, the
        /// tables are brought up to date, a win gives the manager his points, the clock goes on to
        /// the end of the match day and the main scene comes back, where the UI starts again, opens
        /// the next screen and shows the manager point awards.
        /// </summary>
        public void FinishMatchday(cMatchStats matchStats, cMatchSetup matchSetup) {
            SaveResult(g_matchday_nextfix, matchStats, matchSetup);
            int side = Array.IndexOf(g_matchday_nextfix.clubid, GetCurrentUserClubID());
            if (g_matchday_nextfix.score[side] > g_matchday_nextfix.score[1 - side]) AwardManagerPoints(Constants.CONST_MANAGER_REWARD_WIN_MATCH);
            Helpers.calculateTableEntries();
            CurrentDate = g_matchday_nextfix.Time.Date.AddDays(1).AddMinutes(-1);
            ReturningFromMatchday = true;
            StartCoroutine(ReturnFromMatchday());
        }

        System.Collections.IEnumerator ReturnFromMatchday() {
            // The full-time scores stay on show for a while.
            yield return new WaitForSeconds(5f);
            yield return SceneManager.LoadSceneAsync("Main");
            UI ui = UI.GetInstance();
            ui.StartUI();
            ui.ChangeScreen();
            ReturningFromMatchday = false;
            ui.UpdateTopBar();
            foreach (ManagerPointAward award in ManagerPointAwards) ModalController.Instance().showXPToast(Translation.GetText(award.ReasonTextKey), award.ManagerPoints);
            ManagerPointAwards.Clear();
        }

        public static void PreFixture(Fixture fixture, DateTime fixturetime){
            PreFixture(fixture, fixturetime, false);
        }

        public static void PreFixture(Fixture fixture, DateTime fixturetime, bool replay){

            Int16 currentUserClubID = GetCurrentUserClubID();
            if(!instance.ManagedProfile.CareerHistory.ContainsKey(currentUserClubID))
                instance.ManagedProfile.CareerHistory.Add(currentUserClubID,new CareerEntry(currentUserClubID,instance.CurrentDate,instance.g_season.SeasonID));

			if(fixture.competitiontype == (int)CompetitionType.NATIONAL){
				Int16 clubAssocId0 = Club.GetAssociationID(fixture.clubid[0]);
				Int16 clubAssocId1 = Club.GetAssociationID(fixture.clubid[1]);
				if (clubAssocId0 != clubAssocId1)
				{
					Game.LogConsole("ERROR - GAME_prefixture() - " + fixture.clubid[0] + " v " + fixture.clubid[1] + " assocs do not match (please tell Robin)!!");
				}
			}

            // Check for pre-match injuries, suspensions and transfers.
			instance.MatchClubsSquadHealthCheck(fixture.clubid, Club.GetAssociationID(fixture.clubid[0]), fixture.competitiontype, fixture.competitionid);

            Game.LogConsole("Game::prefixture - "+fixture.clubid[0]+" v "+fixture.clubid[1]+" fixturetime: "+fixturetime+" replay: "+replay);

			if(fixture.clubid[0] == 0 || fixture.clubid[1] == 0){
				Game.LogConsole("Game::prefixture - attempted to play game between undefined clubs ("+fixture.clubid[0]+"v"+fixture.clubid[1]+")");
			}

            /* Game var which defines the seed is saved in profile; given a fixture id, we can regenerate the random data for that match, and therefore view the output of that match,
             * if for some reason we happen to save down the tactics (etc) used.
             * 
             * Essentially it boils down to seeding off the seed (ho ho) using something predictable about the fixture - since its always the same fixture we can use its date.
             */
            // slightly arbitrary
            const int SeedMultiplier = 1234;
            // maximum number we can fit into an Int16 => 32767
            const int Int16Max = Int16.MaxValue;
            // The caller's random state is saved here and restored at the end, so the attendance
            // and other rolls in this method never disturb the stream of the surrounding code.
            int oldseed = instance.Random.GetSeed();
            // The match seed depends only on the profile seed, the fixture time and both club ids,
            // so the same fixture always reproduces the same random stream. The modulo keeps it
            // within 0..32767. Example: seed 10, 100 epoch seconds and clubs 3 and 4 give (117 *
            // 1234) % 32768 = 144378 % 32768 = 13306.
            int newseed = (int)((instance.Seed + (long)fixturetime.GetEpochSeconds() + fixture.clubid[0] + fixture.clubid[1]) * SeedMultiplier % (Int16Max+1));
            instance.Random.SetSeed(newseed);
            instance.g_matchday_seed = newseed;

            if (!replay)
            {
                // changes would have to be reflected in Team LoadTeam function
                bool aiOnly = false;

                int[] boostMorale = new int[2];
                int[] boostFitness = new int[2];

                boostMorale[0] = 1;
                boostFitness[0] = 1;
                boostMorale[1] = 1;
                boostFitness[1] = 1;

                // aiOnly is true only when the managed club is in neither side, and both
                // LoadTeam calls get the same value.
                if (fixture.clubid[0] == instance.ManagedClub[instance.g_currUser].ClubID || fixture.clubid[1] == instance.ManagedClub[instance.g_currUser].ClubID)
                {
                    aiOnly = false;
                }
                else
                {
                    aiOnly = true;
                }

                if (fixture.competitiontype == (byte)CompetitionType.CONTINENTAL)
                {
                    boostMorale[0] = 1;
                    boostFitness[0] = 0;
                    boostMorale[1] = 1;
                    boostFitness[1] = 0;
                }
                else if (fixture.competitiontype == (byte)CompetitionType.WORLDCUP)
                {
                    boostMorale[0] = 0;
                    boostFitness[0] = 2;
                    boostMorale[1] = 0;
                    boostFitness[1] = 2;
                }
                else // all fixtures except continental and world cup will have this boost
                {
                    int team0Strength = Team.GetStrength(fixture.clubid[0]);
                    int team1Strength = Team.GetStrength(fixture.clubid[1]);

                    // Only a gap of more than 60 changes the boosts: 100 against 161 does, 100
                    // against 160 keeps the defaults. The stronger side gets morale 1 and fitness
                    // 2, the weaker side morale 0 and fitness 1.
                    if (team0Strength + 60 < team1Strength)
                    {
                        boostMorale[0] = 0;
                        boostFitness[0] = 1;
                        boostMorale[1] = 1;
                        boostFitness[1] = 2;
                    }
                    else if (team0Strength > team1Strength + 60)
                    {
                        boostMorale[0] = 1;
                        boostFitness[0] = 2;
                        boostMorale[1] = 0;
                        boostFitness[1] = 1;
                    }
                }

                Int16 avgRating1 = Club.GetAverageRating(fixture.clubid[0]);
                Int16 avgRating2 = Club.GetAverageRating(fixture.clubid[1]);
                // Each side gets the rating gap from its own point of view, so the two values
                // always have opposite signs.
                Int16 avgRatingDif1 = (Int16)(avgRating1 - avgRating2);
                Int16 avgRatingDif2 = (Int16)(avgRating2 - avgRating1);

                // need to LoadTeam here to handle the attendance below
                Team.LoadTeam(instance.g_tm[0], (int)TeamId.TEAM_0, fixture.clubid[0], fixturetime, aiOnly, boostFitness[0], boostMorale[0], fixture.competitiontype, fixture.competitionid, avgRatingDif1);
                Team.LoadTeam(instance.g_tm[1], (int)TeamId.TEAM_1, fixture.clubid[1], fixturetime, aiOnly, boostFitness[1], boostMorale[1], fixture.competitiontype, fixture.competitionid, avgRatingDif2);
            }
            else Game.LogConsole("Game::prefixture() - this is a replayed game - not loading teams");

            //-------------------------------------------
            // update match ban values here
			// matches played prior to game
			for(int i = 0; i < 2; i++){ // home of away
				// Bans are counted down after the teams are loaded, so squad selection still sees
				// the ban and this fixture counts as one served match. An entry is removed once it
				// reaches zero.
				Int16 currclubid = fixture.clubid[i];
				int[] currclubplys = ClubPlayer.GetPlayers(currclubid).ToArray();
				int currclubcount = instance.g_ClubPlayer[currclubid].NumPlys;
				// Continental bans are held per competition and league or cup bans per
				// association. World cup fixtures leave both untouched.
				if(fixture.competitiontype == (int)CompetitionType.CONTINENTAL){
					// iterate through their mb [1]
					for(int j = 0; j < currclubcount; j++){ // everyone!!
						int plyid = currclubplys[j];
						if(instance.g_continentalCompetitions[fixture.competitionid].matchban.ContainsKey(plyid)){
							if(instance.g_continentalCompetitions[fixture.competitionid].matchban[plyid] > 0) instance.g_continentalCompetitions[fixture.competitionid].matchban[plyid]--;
							if(instance.g_continentalCompetitions[fixture.competitionid].matchban[plyid] == 0) instance.g_continentalCompetitions[fixture.competitionid].matchban.Remove(plyid);
						}
					}
                } else if (fixture.competitiontype != (int)CompetitionType.WORLDCUP) {
					for(int j = 0; j < currclubcount; j++){
						int plyid = currclubplys[j];
						if(instance.g_association.ContainsKey(fixture.countryid)){
							if(instance.g_association[fixture.countryid].MatchBan.ContainsKey(plyid)){
								if(instance.g_association[fixture.countryid].MatchBan[plyid] > 0) instance.g_association[fixture.countryid].MatchBan[plyid]--;
								if(instance.g_association[fixture.countryid].MatchBan[plyid] == 0) instance.g_association[fixture.countryid].MatchBan.Remove(plyid);
							}
						}else{
							Game.LogConsole("WTF");
						}
					}
				}
			}

            //-------------------------------------------
            // attendance - calculate attendance for the fixture
            Int32 maxStadiumCapacity = 0;
            if (fixture.competitiontype == (int)CompetitionType.NATIONAL)
            {
                fixture.attendance = Economy.CalcMatchAttendance(fixture.clubid[0], fixture.clubid[1], fixturetime);
                fixture.stadiumid = Club.GetStadiumDataID(fixture.clubid[0]);
                maxStadiumCapacity = StadiumData.GetSize(fixture.stadiumid);
            }
            else if (fixture.competitiontype == (int)CompetitionType.CUP)
            {
                // this is a completely different calculation to league games
				if(fixture.stadiumid != Club.GetStadiumDataID(fixture.clubid[0])){
					maxStadiumCapacity = StadiumData.GetSize(fixture.stadiumid);
					fixture.attendance = (Int32)(maxStadiumCapacity * instance.Random.GetRand(0.99,1.0));
				}else{
					fixture.attendance = Economy.CalcMatchAttendance(fixture.clubid[0], fixture.clubid[1], fixturetime);
					maxStadiumCapacity = StadiumData.GetSize(fixture.stadiumid);
				}
			}
			else if (fixture.competitiontype == (int)CompetitionType.CONTINENTAL)
			{
				// Example: a home crowd of 20000 becomes 28000. If the away club draws 40000, a
				// quarter of that (10000) is added, giving 38000.
				fixture.attendance = (Int32)(Club.GetAttendance(fixture.clubid[0],fixturetime) * 1.4);
				maxStadiumCapacity = StadiumData.GetSize(fixture.stadiumid);
				if(Club.GetAttendance(fixture.clubid[1],fixturetime) > fixture.attendance){
					Int32 away = Club.GetAttendance(fixture.clubid[1],fixturetime)/4;
					fixture.attendance = fixture.attendance + away;
				}
			}
			else if(fixture.competitiontype == (int)CompetitionType.WORLDCUP)
			{
				// this is a completely different calculation to league and continental games
				fixture.attendance = Economy.CalcMatchAttendance(fixture.clubid[0],fixture.clubid[1],fixturetime)/4;
                fixture.stadiumid = Club.GetStadiumDataID(fixture.clubid[0]);
                maxStadiumCapacity = StadiumData.GetSize(fixture.stadiumid);
			}
			// attendance variability
			fixture.attendance = fixture.attendance + 750; // don't want attendance too low
			// Together with the +750 above, this leaves the figure within 750 either way of the
			// base value.
			fixture.attendance = fixture.attendance - instance.Random.GetRand() % 1501; // allow 750 deviance from bottom
			if(fixture.clubid[0] == instance.ManagedClub[instance.g_currUser].ClubID){
				// Confidence is capped at 100. Above 80 adds 10%, 50 to 80 adds 5%, above 20 up to
				// 50 takes off 5%, and 20 or less takes off 10%. Example: 30000 at confidence 90
				// becomes 33000.
				float fanConfidence = instance.ManagedProfile.fansConfidence > 100f ? 100f : instance.ManagedProfile.fansConfidence;
				// let users see a difference finally!
				if(fanConfidence > 80f) 
					fixture.attendance = fixture.attendance + (fixture.attendance / 10);
				else if(fanConfidence >= 50f) 
					fixture.attendance = fixture.attendance + (fixture.attendance / 20);
				else if(fanConfidence > 20f) 
					fixture.attendance = fixture.attendance - (fixture.attendance / 20);
				else 
					fixture.attendance = fixture.attendance - (fixture.attendance / 10);

				// comp_fan_support
				float clubsupportboost = Facilities.GetFacilityBoost(Facilities.FacilitiesType.CLUB_SUPPORTERS);
				// The boost is cut down to a whole percent before it is applied. Example: a boost
				// of 1.157 becomes 115, so 30000 becomes 34500.
				fixture.attendance = fixture.attendance * (int)(100f * clubsupportboost) / 100;
                
				// scout_referral
				float referralboost = Facilities.GetFacilityBoost(Facilities.FacilitiesType.SCOUT_REFERRAL_SCHEME);
				fixture.attendance = fixture.attendance * (int)(100f * referralboost) / 100;
                
			}
			// For competition types not handled above, the capacity stays 0. The cap then applies,
			// and the 500 floor below sets the final figure.
			if(fixture.attendance >= maxStadiumCapacity){
				fixture.attendance = maxStadiumCapacity;
				fixture.attendance = fixture.attendance - instance.Random.GetRand() % 51; // up to 50 off the top
			}
			if(fixture.attendance < 500){
				fixture.attendance = instance.Random.GetRand(500,600); // if this happened, loads wouldn't show up (which would be silly)
			}

            // restore seed value (this will be needed at the start of a potential next pre/post fixture  call)
            instance.Random.SetSeed(oldseed);
		}

        // counstructs a fixture object (to be processed by our game code) out of the gubbins from se gameplay
        public static void SaveFixtureFromSE(ref Fixture fixture, cMatchStats matchStats, cMatchSetup matchSetup) {
			SeFixtureInfo se_fixinfo = instance.g_fixInfo;
			cPlayerStats[][] stats = new cPlayerStats[2][];
			var team = new SeFixtureInfo.SeFixtureInfoTeamData[]{se_fixinfo.fixtureInfo.home, se_fixinfo.fixtureInfo.away};
			int teamaid = se_fixinfo.fixtureInfo.home.clubDataID;
			int teambid = se_fixinfo.fixtureInfo.away.clubDataID;

			float total = 0f;
			string[] teams = new string[]{"home","away"};
			float[] poss = new float[2];
			int goalcount = 0;
			int assistcount = 0;
			int yellowcount = 0;
			int redcount = 0;
			int injurycount = 0;
			int subcount = 0;
			int tmcount = 0;
			int injlen = 0;
			int injtype = 0;
			int prevhurt = 0;

			// if goalscorers were not generated manually
			if(fixture.possession[0] == 0){
				for(int i = 0; i < teams.Length; i++){
					total += matchStats.teams[teams[i]].poss; // matchStats.teams.home.poss + matchStats.teams.away.poss
					poss[i] = matchStats.teams[teams[i]].poss;
				}
				// Home is rounded first and away takes the rest, so the two always add up to 100.
				// Example: 320 and 480 give 40 and 60. With no possession recorded, the split is
				// 50/50.
				if(total != 0){
					// do standard posession percentage bollocks
					poss[0] = (float)Math.Round((poss[0] / total) * 100f);
					poss[1] = 100f - poss[0];
				}else{
					poss[0] = poss[1] = 50f;
				}

				//-------------------
				// player fitness
				for(int i = 0; i < teams.Length; i++){
					stats[i] = matchStats.teams[teams[i]].playerStats; // playerstats for home and away
					for(int j = 0; j < stats[i].Length; j++){ // players in home/away
						if(stats[i][j] != null){
							// Fitness is written back only for the managed club's players. Sim
							// stats and team players share the same local index.
							if(Player.GetClubID(team[i].players[j].id) == instance.ManagedClub[instance.g_currUser].ClubID){
								Player.GetStatus(team[i].players[j].id).fitness = (byte)stats[i][j].fitness;
							}
						}
					}
				}

				//-------------------
				//-------------------
				// scoreboard
				for(int i = 0; i < teams.Length; i++){

					cTeamStats simTeam = matchStats.teams[teams[i]];

					fixture.score[i] = simTeam.score;

					//-------------------
					// goals and assists
					for(int j = 0, teamscorercount = simTeam.scorerIDs.Count; j < teamscorercount; j++){
						int scorerIndex = simTeam.scorerIDs[j];
						List<cScorerInfo> teamScorerInfo = simTeam.scorerInfo[scorerIndex];

						for(int k = 0, teamScorerInfoCount = teamScorerInfo.Count; k < teamScorerInfoCount; k++){
							Goal fixtureGoal = new Goal();
							// Sim times are in seconds and rounded up to minutes: 61 seconds gives
							// minute 2.
							int minute = (int)Mathf.Ceil(teamScorerInfo[k].time / 60f);
							fixtureGoal.time = minute;
							fixtureGoal.playerid = team[i].players[scorerIndex].id;
							
							// type conversions - note goals from the cScorerInfo class can only 1:normal, 2:pen, 300:og atm
							switch(teamScorerInfo[k].goalType){
							case 2:
								fixtureGoal.type = 1; // note goal.Goal.type: 0:normal, 1:penalty, 2:headed, 3:freekick, 4:own goal
								break;
							case 300:
								fixtureGoal.type = 4; // convert to own goal
								break;
							case 1:
							default:
								fixtureGoal.type = 0; // note goal.Goal.type: 0:normal, 1:penalty, 2:headed, 3:freekick, 4:own goal
								break;
							}
							fixture.goal.Add(fixtureGoal);
							goalcount++;
							
							int assister = teamScorerInfo[k].assister; 
							if(assister != 0){ // 0 == no assist (first attacker on team is always assigned teamarray[0] so it should be safe..
								Assist fixtureAssist = new Assist();
								fixtureAssist.playerid = team[i].players[assister].id;
								fixtureAssist.time = minute; // assist always same time as the goal
								fixtureAssist.type = 0;
								fixture.assist.Add(fixtureAssist);
								assistcount++;
							}
						}
					}
					//-------------------
	
	
					//-------------------
					// yellowcards
					for(int j = 0, teamyccount = simTeam.ycIDs.Count; j < teamyccount; j++){ // loop for each id
						int playerIndex = simTeam.ycIDs[j]; // get local id
						List<float> playerYcInfo = simTeam.ycInfo[playerIndex]; // get the player's yc info
						for(int k = 0, ycInfoCount = playerYcInfo.Count; k < ycInfoCount; k++){					
							int minute = (int)Mathf.Ceil(playerYcInfo[k] / 60f);
							GameEvent playerWithCard = new GameEvent();
							playerWithCard.time = minute;
							playerWithCard.playerid = team[i].players[playerIndex].id;
							fixture.yellow.Add(playerWithCard);
							yellowcount++;
						}
					}
					//-------------------
	
	
					//-------------------
					// redcards
					for(int j = 0, teamrccount = simTeam.rcIDs.Count; j < teamrccount; j++){
						int playerIndex = simTeam.rcIDs[j];
						float playerRcInfo = simTeam.rcInfo[playerIndex];
						int minute = (int)Mathf.Ceil(playerRcInfo / 60f);
						GameEvent playerWithCard = new GameEvent();
						playerWithCard.time = minute;
						playerWithCard.playerid = team[i].players[playerIndex].id;
						fixture.red.Add(playerWithCard);
						redcount++;
					}
					//-------------------
	
	
					//-------------------
					// injuries
					for(int j = 0, teaminjurycount = simTeam.injIDs.Count; j < teaminjurycount; j++){
						int playerIndex = simTeam.injIDs[j];
						List<cInjInfo> playerInjInfo = simTeam.injInfo[playerIndex];
						int seminute = 0; // local
						injlen = -1; // local
						injtype = 0; // local
						prevhurt = 0; // local
						for(int k = 0, playerInjInfoCount = playerInjInfo.Count; k < playerInjInfoCount; k++){
							// Only the longest injury per player is kept. If no length is above
							// zero, the length stays -1 and the minute 0.
							if(playerInjInfo[k].injLen > prevhurt){
								seminute = (int)Mathf.Ceil(playerInjInfo[k].time / 60f);
								injlen = playerInjInfo[k].injLen;
								injtype = playerInjInfo[k].injType;
                                prevhurt = injlen;
							}
						}
						
						Injury playerInjury = new Injury();
						playerInjury.playerid = team[i].players[playerIndex].id;
						playerInjury.time = seminute;
						// Example for 30 days: level 0 keeps 30, level 1 gives 27, level 2 gives
						// 25, level 3 gives 23. Other levels leave the length unset here.
						switch(Facilities.GetFacilityLevel(Facilities.FacilitiesType.INJURY_PREVENTION)){
						case 0:
							playerInjury.length = injlen;
							break;
						case 1:
							playerInjury.length = injlen - (injlen / 10);
							break;
						case 2:
							playerInjury.length = injlen - (injlen / 6);
							break;
						case 3:
							playerInjury.length = injlen - (injlen / 4);
							break;
						}
						playerInjury.type = injtype;
						fixture.injury.Add(playerInjury);
						injurycount++;
					}
					//-------------------


					//-------------------
					// substitutions
					for(int j = 0, teamsubscount = simTeam.sub.Count; j < teamsubscount; j++){
						Sub playerSub = new Sub();
						playerSub.playeronid = team[i].players[simTeam.sub[j].playerOn].id;
						playerSub.playeroffid = team[i].players[simTeam.sub[j].playerOff].id;
						playerSub.time = (int)Mathf.Ceil(simTeam.sub[j].time / 60f);
						fixture.sub.Add(playerSub);
						subcount++;
					}
					//-------------------
					fixture.possession[i] = (byte)poss[i];
					fixture.shotsongoal[i] = simTeam.shot;
					fixture.shotsontarget[i] = simTeam.shotot;
					fixture.corners[i] = simTeam.corner;
					Formation formation = new Formation();
	
					formation.formationid = team[i].inst.formationid;
					formation.clubid = team[i].clubDataID;
					formation.time = 0;
					fixture.formation[i] = formation;
					tmcount++;
				}
				//-------------------
				//-------------------
                // writing penalty goals to save game
                if (fixture.competitiontype == (int)CompetitionType.CUP && matchStats.teams["home"].score == matchStats.teams["away"].score)
                {
					fixture.pen[0] = matchStats.teams["home"].shootout;
					fixture.pen[1] = matchStats.teams["away"].shootout;
                }
				//  Do penalties for second legs
                else if (fixture.competitiontype == (int)CompetitionType.CONTINENTAL)
				{
					EngineQuick.ContinentalSecondLegDetails secondLegDetails = EngineQuick.IsContinentalSecondLeg(fixture);
					if ((secondLegDetails.isSecondLeg && secondLegDetails.penaltiesRequired) || secondLegDetails.penaltiesRequired)
					{
						fixture.pen[0] = matchStats.teams["home"].shootout;
						fixture.pen[1] = matchStats.teams["away"].shootout;
					}
				}

				// Squad slot i matches sim player index i+1. Starters begin at minute 0. Bench
				// players count as playing only if subbed on, and unused ones get -1 times and
				// performance 0.
				for(int i = 0; i < matchSetup.playerSetup.starting + matchSetup.playerSetup.subs; i++){
					fixture.tm1_playerid[i] = se_fixinfo.fixtureInfo.home.players[i+1].id;
					bool onPitch = false;
					bool offPitch = false;
					if(i < matchSetup.playerSetup.starting){
						// player was in starting 11
						fixture.tm1_timestarted[i] = 0;
						onPitch = true;
					}else{
						for(int j = 0; j < matchStats.teams["home"].sub.Count; j++){
							if(matchStats.teams["home"].sub[j].playerOn == i+1){
								// player was subbed on
								fixture.tm1_timestarted[i] = (Int16)Mathf.Ceil(matchStats.teams["home"].sub[j].time / 60f);
								onPitch = true;
								break;
							}
						}
					}
					if(onPitch){
						for(int j = 0; j < matchStats.teams["home"].sub.Count; j++){
							if(matchStats.teams["home"].sub[j].playerOff == i+1){
								// player was subbed off
								fixture.tm1_timefinished[i] = (Int16)Mathf.Ceil(matchStats.teams["home"].sub[j].time / 60f);
								offPitch = true;
								break;
							}
						}
						if(!offPitch){
							// player played until end
							fixture.tm1_timefinished[i] = 90;
						}
						float perf = 0;
						if(matchStats.teams["home"].playerStats[i+1] != null)
							perf = matchStats.teams["home"].playerStats[i+1].perf;
						// A performance outside 0–10 is replaced by 5, and the byte cast cuts off
						// decimals: 7.8 is stored as 7.
						if(perf < 0 || perf > 10)
							perf = 5;
						fixture.tm1_performance[i] = (byte)perf;
					}else{
						fixture.tm1_timestarted[i] = -1;
						fixture.tm1_timefinished[i] = -1;
						fixture.tm1_performance[i] = 0;
					}
					
					
					fixture.tm2_playerid[i] = se_fixinfo.fixtureInfo.away.players[i+1].id;
					onPitch = false;
					offPitch = false;
					if(i < matchSetup.playerSetup.starting){
						// player was in starting 11
						fixture.tm2_timestarted[i] = 0;
						onPitch = true;
					}else{
						for(int j = 0; j < matchStats.teams["away"].sub.Count; j++){
							if(matchStats.teams["away"].sub[j].playerOn == i+1){
								// player was subbed on
								fixture.tm2_timestarted[i] = (Int16)Mathf.Ceil(matchStats.teams["away"].sub[j].time / 60f);
								onPitch = true;
								break;
							}
						}
					}
					if(onPitch){
						for(int j = 0; j < matchStats.teams["away"].sub.Count; j++){
							if(matchStats.teams["away"].sub[j].playerOff == i+1){
								// player was subbed off
								fixture.tm2_timefinished[i] = (Int16)Mathf.Ceil(matchStats.teams["away"].sub[j].time / 60f);
								offPitch = true;
								break;
							}
						}
						if(!offPitch){
							// player played until end
							fixture.tm2_timefinished[i] = 90;
						}
						float perf = 0;
						if(matchStats.teams["away"].playerStats[i+1] != null)
							perf = matchStats.teams["away"].playerStats[i+1].perf;
						if(perf < 0 || perf > 10)
							perf = 5;
						fixture.tm2_performance[i] = (byte)perf;
					}else{
						fixture.tm2_timestarted[i] = -1;
						fixture.tm2_timefinished[i] = -1;
						fixture.tm2_performance[i] = 0;
					}
				}

				// The man of the match is chosen only after every goal, card and performance has
				// been written to the fixture.
				fixture.manofmatch = FindSeMoM(fixture); // store the man of match as a player id
		}
	}
}
}
