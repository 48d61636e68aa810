/*
 * Rebuilds the fixtures and results list for one schedule entry. It takes that entry's fixtures
 * and keeps those from the managed country, all continental ones, and cup competition 3. It groups
 * them into containers cloned from an inactive template, with one header per run of the same
 * competition type and id. Each fixture gets a row showing either its kickoff time or its score,
 * and sometimes an extra line for the aggregate or penalties. Each container's height is set from
 * its counts of rows and extra lines once the next container starts or the loop ends.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace cyberio
{
    /// <summary>
    /// Unity component that fills the matchday screen. It must sit on an active object because
    /// every logo and header image load runs as a coroutine started on it.
    /// </summary>
    public class MatchdayResultsFixturesScreen : MonoBehaviour
    {
        /// <summary>
        /// Finds every panel through fixed hierarchy paths under the game canvas, so a renamed
        /// child makes Find return null and the .gameObject access throw. The template container
        /// named LeagueContainer is kept and cloned, never filled itself.
        /// </summary>
        public void drawMatchdayFixtures(MatchdayResultsFixturesScreenStackOpts opts)
        {
            // With no options nothing is rebuilt, and whatever the panel showed before stays on
            // screen.
            if (opts == null)
            {
                return;
            }
            Game game = Game.instance;
            GameObject gameCanvas = UI.GetInstance().gameCanvas;
            GameObject matchdayScreen = gameCanvas.transform.Find("matchdayResultsFixturesScreen").gameObject;
            GameObject contents = matchdayScreen.transform.Find("OverviewContainer/Container/Contents").gameObject;
            GameObject fixturePanel = contents.transform.Find("ScrollView/FixturePanel").gameObject;
            GameObject leagueTemplate = fixturePanel.transform.Find("LeagueContainer").gameObject;
            // The screen header is the translated fixtures text and results text joined by a
            // slash.
            contents.transform.Find("Header/Name").GetComponent<Text>().text = Translation.GetText("fixtures") + "/" + Translation.GetText("results");
            // The second OrderBy is a stable full re-sort and not ThenBy, so fixtures end up
            // ordered by competitionid first and by countryid only within equal ids. Containers are
            // split in the loop below on type and id only, so a competition's fixtures get one
            // container only while they stay adjacent in this order.
            List<Fixture> fixtures = (from fixture in game.g_season.Schedule.schedule[opts.scheduleIndex].Fixtures
                                      orderby fixture.countryid
                                      select fixture).OrderBy((Fixture fixture) => fixture.competitionid).ToList();
            // These hold the type, id and country of the container currently being filled. Each
            // fixture's type and id are compared against them to decide when a new container
            // starts.
            int lastCompType = 0;
            int lastCompID = 0;
            int lastCountryID = 0;
            int firstIndex = 0;
            // Finds the first fixture that passes the filter to seed the first container. If none
            // passes, firstIndex and the competition values stay 0. A container for type 0, id 0,
            // country 0 is still built with no rows and sized to the header alone.
            for (int i = firstIndex; i < fixtures.Count; i++)
            {
                // Same filter as in the loop below. The two must stay in step, or the first
                // container is labelled for a competition the loop then skips.
                if (fixtures[i].countryid == game.ManagedCountry || fixtures[i].competitiontype == (int)CompetitionType.CONTINENTAL || (fixtures[i].competitiontype == (int)CompetitionType.CUP && fixtures[i].competitionid == 3))
                {
                    firstIndex = i;
                    lastCompType = fixtures[i].competitiontype;
                    lastCompID = fixtures[i].competitionid;
                    lastCountryID = fixtures[i].countryid;
                    break;
                }
            }
            // Old containers are gathered first and destroyed afterwards, so the panel's child
            // list is not changed while foreach walks it. Unity defers Destroy to the end of the
            // frame, so these objects still exist while the new containers are added.
            List<GameObject> oldContainers = new List<GameObject>();
            foreach (Transform child in fixturePanel.transform)
            {
                if (child.name != "LeagueContainer")
                {
                    oldContainers.Add(child.gameObject);
                }
            }
            oldContainers.ForEach(delegate (GameObject child)
            {
                Object.Destroy(child);
            });
            // Resets the panel to local position zero, which puts a previously scrolled list back
            // at its start.
            fixturePanel.transform.localPosition = Vector3.zero;
            // The first container is built before the loop from the seeded values, so the loop
            // only has to open a new one when the competition changes.
            GameObject leagueClone = Object.Instantiate(leagueTemplate);
            leagueClone.transform.SetParent(fixturePanel.transform);
            // SetParent keeps world scale by default, so the local scale is copied back from the
            // template after reparenting.
            leagueClone.transform.localScale = leagueTemplate.transform.localScale;
            leagueClone.SetActive(true);
            leagueClone.name = "League " + lastCompID;
            string competitionName = Helpers.getCompetitionName(lastCompType, lastCompID, lastCountryID);
            // Playoff and type 8 competitions get the league name from LeagueData in front of the
            // competition name.
            if (lastCompType == (int)CompetitionType.PLAYOFF || lastCompType == 8)
            {
                competitionName = LeagueData.GetName(lastCompID) + " " + competitionName;
            }
            leagueClone.transform.Find("Header/LeagueName").GetComponent<Text>().text = competitionName;
            if (lastCompType == (int)CompetitionType.NATIONAL)
            {
                // Copied because lastCompID is reassigned in the loop below and the lambda captures
                // variables, not values. Without the copy, this header would open whichever
                // competition was processed last.
                int compID = lastCompID;
                int countryID = lastCountryID;
                leagueClone.transform.Find("Header/LeagueName").GetComponent<Button>().onClick.AddListener(delegate
                {
                    UI.GetInstance().ChangeScreen(Constants.Screens.LEAGUE_TABLES, compID);
                    UI.GetInstance().ChangeCompMenuToMatchCountry(countryID, compID);
                });
            }
            // Starts the header logo load, or hides the logo holder when no file is known.
            LoadHeaderImage(leagueClone, lastCompType, lastCompID, lastCountryID);
            // The header height is read from the clone and the row and extra-line heights from the
            // template, all once. Example: 3 rows of 40, one extra line of 20 and a header of 50
            // give a height of 3*40+20+50=190.
            float headerHeight = leagueClone.transform.Find("Header").GetComponent<RectTransform>().sizeDelta.y;
            float rowHeight = leagueTemplate.transform.Find("FixtureRow").gameObject.GetComponent<RectTransform>().sizeDelta.y;
            float aggPenHeight = leagueTemplate.transform.Find("Agg-Pen").gameObject.GetComponent<RectTransform>().sizeDelta.y;
            int rowCount = 0;
            int aggPenCount = 0;
            // Starts at firstIndex because every fixture before it failed the filter.
            for (int j = firstIndex; j < fixtures.Count; j++)
            {
                Fixture fixture = fixtures[j];
                // This is the negation of the seeding filter above: fixtures that are not the
                // managed country's, not continental and not cup 3 are skipped without a row.
                if (fixture.countryid != game.ManagedCountry && fixture.competitiontype != (int)CompetitionType.CONTINENTAL && (fixtures[j].competitiontype != (int)CompetitionType.CUP || fixtures[j].competitionid != 3))
                {
                    continue;
                }
                // Only type and id are compared, not country, so adjacent fixtures with the same
                // type and id from different countries share one container.
                if (lastCompType != fixture.competitiontype || (lastCompType == fixture.competitiontype && lastCompID != fixture.competitionid))
                {
                    // Closes the previous container by sizing it from its counts, then zeroes the
                    // counts for the new one.
                    RectTransform rect = leagueClone.GetComponent<RectTransform>();
                    rect.sizeDelta = new Vector2(rect.sizeDelta.x, rowCount * rowHeight + aggPenCount * aggPenHeight + headerHeight);
                    rowCount = 0;
                    aggPenCount = 0;
                    leagueClone = Object.Instantiate(leagueTemplate);
                    leagueClone.transform.SetParent(fixturePanel.transform);
                    leagueClone.transform.localScale = leagueTemplate.transform.localScale;
                    leagueClone.SetActive(true);
                    leagueClone.name = "League " + fixture.competitionid;
                    competitionName = Helpers.getCompetitionName(fixture.competitiontype, fixture.competitionid, fixture.countryid);
                    if (fixture.competitiontype == (int)CompetitionType.PLAYOFF || fixture.competitiontype == 8)
                    {
                        competitionName = LeagueData.GetName(fixture.competitionid) + " " + competitionName;
                    }
                    leagueClone.transform.Find("Header/LeagueName").GetComponent<Text>().text = competitionName;
                    lastCompID = fixture.competitionid;
                    lastCompType = fixture.competitiontype;
                    LoadHeaderImage(leagueClone, fixture.competitiontype, fixture.competitionid, fixture.countryid);
                    if (fixture.competitiontype == (int)CompetitionType.NATIONAL)
                    {
                        // This lambda can use fixture directly because fixture is declared inside
                        // the loop body, so every pass captures its own variable.
                        leagueClone.transform.Find("Header/LeagueName").GetComponent<Button>().onClick.AddListener(delegate
                        {
                            UI.GetInstance().ChangeScreen(Constants.Screens.LEAGUE_TABLES, fixture.competitionid);
                            UI.GetInstance().ChangeCompMenuToMatchCountry(fixture.countryid, fixture.competitionid);
                        });
                    }
                }
                // Each kept fixture gets its own row cloned from the template's FixtureRow, placed
                // in the current container.
                GameObject fixtureRow = Object.Instantiate(leagueTemplate.transform.Find("FixtureRow").gameObject);
                fixtureRow.transform.SetParent(leagueClone.transform);
                fixtureRow.transform.localScale = leagueTemplate.transform.localScale;
                fixtureRow.SetActive(true);
                // The row name uses the fixture's index in the sorted list, not its position
                // within the container.
                fixtureRow.name = "Fixture " + j;
                fixtureRow.transform.Find("HomeName").GetComponent<Text>().text = Club.GetName(fixture.clubid[0]);
                fixtureRow.transform.Find("AwayName").GetComponent<Text>().text = Club.GetName(fixture.clubid[1]);
                // The highlight is switched explicitly both ways, so the row does not depend on
                // the template's own highlight state.
                if (fixture.clubid[0] == Game.GetCurrentUserClubID() || fixture.clubid[1] == Game.GetCurrentUserClubID())
                {
                    fixtureRow.transform.Find("TeamHighlight").gameObject.SetActive(true);
                }
                else
                {
                    fixtureRow.transform.Find("TeamHighlight").gameObject.SetActive(false);
                }
                fixtureRow.transform.Find("HomeName").GetComponent<Button>().onClick.RemoveAllListeners();
                // Club names and logos both open the club screen for the home id (index 0) or the
                // away id (index 1).
                fixtureRow.transform.Find("HomeName").GetComponent<Button>().onClick.AddListener(delegate
                {
                    UI.GetInstance().DrawClubScreen(fixture.clubid[0]);
                });
                fixtureRow.transform.Find("AwayName").GetComponent<Button>().onClick.RemoveAllListeners();
                fixtureRow.transform.Find("AwayName").GetComponent<Button>().onClick.AddListener(delegate
                {
                    UI.GetInstance().DrawClubScreen(fixture.clubid[1]);
                });
                // Logo file names come from the club data looked up by each side's club id.
                string homeLogoFilename = game.g_ClubData[fixture.clubid[0]].LogoFilename;
                string awayLogoFilename = game.g_ClubData[fixture.clubid[1]].LogoFilename;
                // Each logo loads in its own coroutine into the row's image, given the club image
                // cache and that cache's name.
                StartCoroutine(game.LoadImage(Helpers.GetClubImageUrl(homeLogoFilename), homeLogoFilename, fixtureRow.transform.Find("HomeImage/Image").GetComponent<Image>(), game.cachedClubImages, "SM2019_club_image_cache", "https://images.example/images/logos/clubs/"));
                StartCoroutine(game.LoadImage(Helpers.GetClubImageUrl(awayLogoFilename), awayLogoFilename, fixtureRow.transform.Find("AwayImage/Image").GetComponent<Image>(), game.cachedClubImages, "SM2019_club_image_cache", "https://images.example/images/logos/clubs/"));
                fixtureRow.transform.Find("HomeImage").GetComponent<Button>().onClick.RemoveAllListeners();
                fixtureRow.transform.Find("HomeImage").GetComponent<Button>().onClick.AddListener(delegate
                {
                    UI.GetInstance().DrawClubScreen(fixture.clubid[0]);
                });
                fixtureRow.transform.Find("AwayImage").GetComponent<Button>().onClick.RemoveAllListeners();
                fixtureRow.transform.Find("AwayImage").GetComponent<Button>().onClick.AddListener(delegate
                {
                    UI.GetInstance().DrawClubScreen(fixture.clubid[1]);
                });
                // A home possession of zero is taken to mean the match has not been played, so the
                // row shows the kickoff time and not a score.
                if (fixture.possession[0] == 0)
                {
                    string locale = Helpers.GetLocale();
                    // The time is in 24-hour HH:mm form with the culture from Helpers.GetLocale.
                    // CreateSpecificCulture throws for a culture name it does not know.
                    fixtureRow.transform.Find("Panel/Time").GetComponent<Text>().text = fixture.Time.ToString("HH:mm", CultureInfo.CreateSpecificCulture(locale));
                    if (fixture.competitiontype == (int)CompetitionType.CONTINENTAL)
                    {
                        // For an unplayed continental second leg, the extra line shows only the
                        // first-leg score, with both penalty fields hidden.
                        EngineQuick.ContinentalSecondLegDetails continentalSecondLegDetails = EngineQuick.IsContinentalSecondLeg(fixture);
                        if (continentalSecondLegDetails.isSecondLeg)
                        {
                            GameObject aggPenRow = Object.Instantiate(leagueTemplate.transform.Find("Agg-Pen").gameObject, leagueClone.transform, false);
                            aggPenRow.SetActive(true);
                            aggPenRow.transform.Find("PenTitle").gameObject.SetActive(false);
                            aggPenRow.transform.Find("PenScore").gameObject.SetActive(false);
                            aggPenRow.transform.Find("AggTitle").GetComponent<Text>().text = Translation.GetText("mr-score-summary-leg-1-score");
                            // Printed as score[1]-score[0] so the first-leg result reads in this
                            // fixture's home-away order, as the aggregate below does.
                            aggPenRow.transform.Find("AggScore").GetComponent<Text>().text = continentalSecondLegDetails.firstLegFix.score[1] + "-" + continentalSecondLegDetails.firstLegFix.score[0];
                            // Counts the extra line so the container height, set when the container
                            // is closed or after the loop, includes it.
                            aggPenCount++;
                        }
                    }
                }
                else
                {
                    // Once a result exists, desktop hides the whole Panel and other builds hide
                    // only its Time text.
                    if (Game.isDesktop)
                    {
                        fixtureRow.transform.Find("Panel").gameObject.SetActive(false);
                    }
                    else
                    {
                        fixtureRow.transform.Find("Panel/Time").gameObject.SetActive(false);
                    }
                    GameObject scorePanel = fixtureRow.transform.Find("Score").gameObject;
                    scorePanel.SetActive(true);
                    scorePanel.transform.Find("HomeScore").GetComponent<Text>().text = fixture.score[0].ToString();
                    scorePanel.transform.Find("AwayScore").GetComponent<Text>().text = fixture.score[1].ToString();
                    // Tapping the score opens the match report modal for this fixture.
                    scorePanel.GetComponent<Button>().onClick.AddListener(delegate
                    {
                        ModalController.Instance().ShowMatchReportModal(new MatchReportScreenStackOpts
                        {
                            fixture = fixture
                        });
                    });
                    // A penalty line is shown when either side has a penalty count above zero.
                    bool hasPenalties = fixture.pen[0] > 0 || fixture.pen[1] > 0;
                    // Defaults to not a second leg, so non-continental fixtures skip the aggregate
                    // part without calling IsContinentalSecondLeg.
                    EngineQuick.ContinentalSecondLegDetails continentalSecondLegDetails = new EngineQuick.ContinentalSecondLegDetails
                    {
                        isSecondLeg = false
                    };
                    if (fixture.competitiontype == (int)CompetitionType.CONTINENTAL)
                    {
                        continentalSecondLegDetails = EngineQuick.IsContinentalSecondLeg(fixture);
                    }
                    // Penalties and aggregate share one extra line, and whichever half does not
                    // apply is hidden.
                    if (hasPenalties || continentalSecondLegDetails.isSecondLeg)
                    {
                        GameObject aggPenRow = Object.Instantiate(leagueTemplate.transform.Find("Agg-Pen").gameObject, leagueClone.transform, false);
                        aggPenRow.SetActive(true);
                        if (hasPenalties)
                        {
                            aggPenRow.transform.Find("PenTitle").GetComponent<Text>().text = Translation.GetText("penalties");
                            aggPenRow.transform.Find("PenScore").GetComponent<Text>().text = fixture.pen[0] + "-" + fixture.pen[1];
                        }
                        else
                        {
                            aggPenRow.transform.Find("PenTitle").gameObject.SetActive(false);
                            aggPenRow.transform.Find("PenScore").gameObject.SetActive(false);
                        }
                        if (continentalSecondLegDetails.isSecondLeg)
                        {
                            aggPenRow.transform.Find("AggTitle").GetComponent<Text>().text = Translation.GetText("aggregate-score");
                            // The first leg's home side is this match's away side, so first-leg
                            // score[1] is added to this score[0]. Example: first leg 2-1, this
                            // match 1-0 gives (1+1)-(2+0) = "2-2".
                            aggPenRow.transform.Find("AggScore").GetComponent<Text>().text = (continentalSecondLegDetails.firstLegFix.score[1] + fixture.score[0]) + "-" + (continentalSecondLegDetails.firstLegFix.score[0] + fixture.score[1]);
                            if (continentalSecondLegDetails.awayGoalWin)
                            {
                                Text aggScore = aggPenRow.transform.Find("AggScore").GetComponent<Text>();
                                // Away goals are compared: if this match's away side scored more
                                // here than the other side scored in the first leg, the away club
                                // is named, otherwise the home club. The club name replaces the
                                // {Club Name} placeholder.
                                aggScore.text = aggScore.text + " (" + Translation.GetText("mr-score-summary-away-goals").Replace("{Club Name}", (fixture.score[1] > continentalSecondLegDetails.firstLegFix.score[1]) ? Club.GetName(fixture.clubid[1]) : Club.GetName(fixture.clubid[0])) + ")";
                            }
                        }
                        else
                        {
                            aggPenRow.transform.Find("AggTitle").gameObject.SetActive(false);
                            aggPenRow.transform.Find("AggScore").gameObject.SetActive(false);
                        }
                        // One extra line counts once, even when it shows both penalties and
                        // aggregate.
                        aggPenCount++;
                    }
                }
                // Every fixture that passed the filter adds one row to the current container's
                // height.
                rowCount++;
            }
            // No later competition change closes the final container, so it is sized here. With no
            // fixtures at all this gives the header height alone.
            RectTransform lastRect = leagueClone.GetComponent<RectTransform>();
            lastRect.sizeDelta = new Vector2(lastRect.sizeDelta.x, rowCount * rowHeight + aggPenCount * aggPenHeight + headerHeight);
        }

        /// <summary>
        /// Sets a container's header logo from the type, id and country it is given. National and
        /// continental logos and most cup logos are downloaded into their caches, cups 2 and 3 load
        /// from Resources, and the logo holder is hidden when no file name is found.
        /// </summary>
        public void LoadHeaderImage(GameObject LeagueClone, int lastCompType, int lastCompID, int lastCountryID)
        {
            string filename = string.Empty;
            bool hasImage = false;
            switch (lastCompType)
            {
                case (int)CompetitionType.NATIONAL:
                    // A national league shows a photo only when its id is in the league data with
                    // a non-null photo file name.
                    if (Game.instance.g_LeagueData.ContainsKey(lastCompID) && Game.instance.g_LeagueData[lastCompID].PhotoFilename != null)
                    {
                        filename = Game.instance.g_LeagueData[lastCompID].PhotoFilename;
                        hasImage = true;
                        StartCoroutine(Game.instance.LoadImage(Helpers.GetLeagueImageUrl(filename), filename, LeagueClone.transform.Find("Header/LeagueImage/Image").GetComponent<Image>(), Game.instance.cachedLeagueImages, "SM2018_league_image_cache", "https://images.example/images/logos/leagues/"));
                    }
                    break;
                case (int)CompetitionType.CONTINENTAL:
                    // A continental logo needs the id in the continental competitions with a
                    // non-null logo file name.
                    if (Game.instance.g_continentalCompetitions.ContainsKey(lastCompID) && Game.instance.g_continentalCompetitions[lastCompID].LogoFilename != null)
                    {
                        hasImage = true;
                        filename = Game.instance.g_continentalCompetitions[lastCompID].LogoFilename;
                        StartCoroutine(Game.instance.LoadImage(Helpers.GetCupImageUrl(filename), filename, LeagueClone.transform.Find("Header/LeagueImage/Image").GetComponent<Image>(), Game.instance.cachedCupImages, "SM2018_cup_image_cache", "https://images.example/images/logos/cups/"));
                    }
                    break;
                case (int)CompetitionType.CUP:
                    {
                        // Cups are looked up by both country and id, because the season holds cups
                        // per country.
                        Cup cup = Game.instance.g_season.GetCup(lastCountryID, lastCompID);
                        if (cup != null)
                        {
                            filename = cup.LogoFilename;
                        }
                        if (cup != null && filename != null)
                        {
                            hasImage = true;
                            // Cups 2 and 3 use a sprite from Resources, loaded at once and not
                            // through a coroutine. Resources.Load returns null when no such asset
                            // exists.
                            if (cup.CompetitionID == 2 || cup.CompetitionID == 3)
                            {
                                LeagueClone.transform.Find("Header/LeagueImage/Image").GetComponent<Image>().sprite = Resources.Load<Sprite>(cup.LogoFilename);
                            }
                            else
                            {
                                StartCoroutine(Game.instance.LoadImage(Helpers.GetCupImageUrl(filename), filename, LeagueClone.transform.Find("Header/LeagueImage/Image").GetComponent<Image>(), Game.instance.cachedCupImages, "SM2018_cup_image_cache", "https://images.example/images/logos/cups/"));
                            }
                        }
                        break;
                    }
            }
            // Any type without a case, and any case that found no file name, hides the whole
            // LeagueImage holder.
            if (!hasImage)
            {
                LeagueClone.transform.Find("Header/LeagueImage").gameObject.SetActive(false);
            }
        }
    }
}
