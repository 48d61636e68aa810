using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace cyberio
{
    public class MatchdayResultsFixturesScreen : MonoBehaviour
    {
        /// <summary>
        /// A null opts leaves whatever the screen last showed.
        /// </summary>
        public void drawMatchdayFixtures(MatchdayResultsFixturesScreenStackOpts opts)
        {
            if (opts == null)
            {
                return;
            }
            Game instance = Game.instance;
            GameObject gameCanvas = UI.GetInstance().gameCanvas;
            GameObject gameObject = gameCanvas.transform.Find("matchdayResultsFixturesScreen").gameObject;
            GameObject gameObject2 = gameObject.transform.Find("OverviewContainer/Container/Contents").gameObject;
            GameObject gameObject3 = gameObject2.transform.Find("ScrollView/FixturePanel").gameObject;
            GameObject gameObject4 = gameObject3.transform.Find("LeagueContainer").gameObject;
            gameObject2.transform.Find("Header/Name").GetComponent<Text>().text = Translation.GetText("fixtures") + "/" + Translation.GetText("results");
            // The second OrderBy is a stable full re-sort and not ThenBy, so fixtures end up
            // ordered by competitionid first and by countryid only within equal ids. Containers
            // are split at 93 on type and id only, so a competition's fixtures get one container
            // only while they stay adjacent in this order.
            List<Fixture> list = (from item in instance.g_season.Schedule.schedule[opts.scheduleIndex].Fixtures
                                  orderby item.countryid
                                  select item).OrderBy((Fixture item) => item.competitionid).ToList();
            int num = 0;
            int num2 = 0;
            int num3 = 0;
            int num4 = 0;
            // Finds the first fixture that passes the filter to seed the first container. If none
            // passes, num4 and the competition values stay 0. A container for type 0, id 0,
            // country 0 is still built with no rows and sized to the header alone.
            for (int i = num4; i < list.Count; i++)
            {
                // Same filter as at 89. The two must stay in step, or the first container is
                // labelled for a competition the loop then skips.
                if (list[i].countryid == instance.ManagedCountry || list[i].competitiontype == 4 || (list[i].competitiontype == 3 && list[i].competitionid == 3))
                {
                    num4 = i;
                    num = list[i].competitiontype;
                    num2 = list[i].competitionid;
                    num3 = list[i].countryid;
                    break;
                }
            }
            List<GameObject> list2 = new List<GameObject>();
            // Every container is cloned from the LeagueContainer template, so it is kept.
            // Object.Destroy takes effect at the end of the frame, so the old children are still
            // present while this frame builds the new ones.
            foreach (Transform item2 in gameObject3.transform)
            {
                if (item2.name != "LeagueContainer")
                {
                    list2.Add(item2.gameObject);
                }
            }
            list2.ForEach(delegate (GameObject child)
            {
                Object.Destroy(child);
            });
            // Resets scroll to the top for the newly drawn matchday.
            gameObject3.transform.localPosition = Vector3.zero;
            GameObject gameObject5 = Object.Instantiate(gameObject4);
            gameObject5.transform.SetParent(gameObject3.transform);
            // SetParent keeps the world transform by default, so scale is reset to the template's.
            gameObject5.transform.localScale = gameObject4.transform.localScale;
            gameObject5.SetActive(true);
            gameObject5.name = "League " + num2;
            string competitionName = Helpers.getCompetitionName(num, num2, num3);
            // Types 7 and 8 get the league name as a prefix.
            if (num == 7 || num == 8)
            {
                competitionName = LeagueData.GetName(num2) + " " + competitionName;
            }
            gameObject5.transform.Find("Header/LeagueName").GetComponent<Text>().text = competitionName;
            if (num == 2)
            {
                // Copied because num2 is reassigned at 110 and the lambda captures variables, not
                // values. Without the copy, this header would open whichever competition was
                // processed last.
                int compID = num2;
                int countryID = num3;
                gameObject5.transform.Find("Header/LeagueName").GetComponent<Button>().onClick.AddListener(delegate
                {
                    UI.GetInstance().ChangeScreen(12, compID);
                    UI.GetInstance().ChangeCompMenuToMatchCountry(countryID, compID);
                });
            }
            LoadHeaderImage(gameObject5, num, num2, num3);
            float y = gameObject5.transform.Find("Header").GetComponent<RectTransform>().sizeDelta.y;
            float y2 = gameObject4.transform.Find("FixtureRow").gameObject.GetComponent<RectTransform>().sizeDelta.y;
            float y3 = gameObject4.transform.Find("Agg-Pen").gameObject.GetComponent<RectTransform>().sizeDelta.y;
            int num5 = 0;
            int num6 = 0;
            for (int j = num4; j < list.Count; j++)
            {
                // Declared inside the loop body so each click listener below captures its own
                // fixture rather than the last one in the list.
                Fixture fixture = list[j];
                if (fixture.countryid != instance.ManagedCountry && fixture.competitiontype != 4 && (list[j].competitiontype != 3 || list[j].competitionid != 3))
                {
                    continue;
                }
                if (num != fixture.competitiontype || (num == fixture.competitiontype && num2 != fixture.competitionid))
                {
                    RectTransform component = gameObject5.GetComponent<RectTransform>();
                    // Closes the previous container. Height is rows × row height +
                    // aggregate/penalty lines × their height + header. For example, 5 × 40 + 1 ×
                    // 30 + 60 = 290.
                    component.sizeDelta = new Vector2(component.sizeDelta.x, num5 * y2 + num6 * y3 + y);
                    num5 = 0;
                    num6 = 0;
                    gameObject5 = Object.Instantiate(gameObject4);
                    gameObject5.transform.SetParent(gameObject3.transform);
                    gameObject5.transform.localScale = gameObject4.transform.localScale;
                    gameObject5.SetActive(true);
                    gameObject5.name = "League " + fixture.competitionid;
                    competitionName = Helpers.getCompetitionName(fixture.competitiontype, fixture.competitionid, fixture.countryid);
                    if (fixture.competitiontype == 7 || fixture.competitiontype == 8)
                    {
                        competitionName = LeagueData.GetName(fixture.competitionid) + " " + competitionName;
                    }
                    gameObject5.transform.Find("Header/LeagueName").GetComponent<Text>().text = competitionName;
                    num2 = fixture.competitionid;
                    num = fixture.competitiontype;
                    LoadHeaderImage(gameObject5, fixture.competitiontype, fixture.competitionid, fixture.countryid);
                    if (fixture.competitiontype == 2)
                    {
                        gameObject5.transform.Find("Header/LeagueName").GetComponent<Button>().onClick.AddListener(delegate
                        {
                            UI.GetInstance().ChangeScreen(12, fixture.competitionid);
                            UI.GetInstance().ChangeCompMenuToMatchCountry(fixture.countryid, fixture.competitionid);
                        });
                    }
                }
                GameObject gameObject6 = Object.Instantiate(gameObject4.transform.Find("FixtureRow").gameObject);
                gameObject6.transform.SetParent(gameObject5.transform);
                gameObject6.transform.localScale = gameObject4.transform.localScale;
                gameObject6.SetActive(true);
                gameObject6.name = "Fixture " + j;
                gameObject6.transform.Find("HomeName").GetComponent<Text>().text = Club.GetName(fixture.clubid[0]);
                gameObject6.transform.Find("AwayName").GetComponent<Text>().text = Club.GetName(fixture.clubid[1]);
                // Set both ways so the row does not keep whatever highlight state the template
                // had.
                if (fixture.clubid[0] == Game.GetCurrentUserClubID() || fixture.clubid[1] == Game.GetCurrentUserClubID())
                {
                    gameObject6.transform.Find("TeamHighlight").gameObject.SetActive(true);
                }
                else
                {
                    gameObject6.transform.Find("TeamHighlight").gameObject.SetActive(false);
                }
                gameObject6.transform.Find("HomeName").GetComponent<Button>().onClick.RemoveAllListeners();
                gameObject6.transform.Find("HomeName").GetComponent<Button>().onClick.AddListener(delegate
                {
                    UI.GetInstance().DrawClubScreen(fixture.clubid[0]);
                });
                gameObject6.transform.Find("AwayName").GetComponent<Button>().onClick.RemoveAllListeners();
                gameObject6.transform.Find("AwayName").GetComponent<Button>().onClick.AddListener(delegate
                {
                    UI.GetInstance().DrawClubScreen(fixture.clubid[1]);
                });
                string homeLogoFilename = instance.g_ClubData[fixture.clubid[0]].LogoFilename;
                string awayLogoFilename = instance.g_ClubData[fixture.clubid[1]].LogoFilename;
                // Logos load asynchronously on coroutines run by this component. Unity stops those
                // coroutines if this object is disabled or destroyed.
                StartCoroutine(instance.LoadImage(Helpers.GetClubImageUrl(homeLogoFilename), homeLogoFilename, gameObject6.transform.Find("HomeImage/Image").GetComponent<Image>(), instance.cachedClubImages, "SM2019_club_image_cache", "https://images.example/images/logos/clubs/"));
                StartCoroutine(instance.LoadImage(Helpers.GetClubImageUrl(awayLogoFilename), awayLogoFilename, gameObject6.transform.Find("AwayImage/Image").GetComponent<Image>(), instance.cachedClubImages, "SM2019_club_image_cache", "https://images.example/images/logos/clubs/"));
                gameObject6.transform.Find("HomeImage").GetComponent<Button>().onClick.RemoveAllListeners();
                gameObject6.transform.Find("HomeImage").GetComponent<Button>().onClick.AddListener(delegate
                {
                    UI.GetInstance().DrawClubScreen(fixture.clubid[0]);
                });
                gameObject6.transform.Find("AwayImage").GetComponent<Button>().onClick.RemoveAllListeners();
                gameObject6.transform.Find("AwayImage").GetComponent<Button>().onClick.AddListener(delegate
                {
                    UI.GetInstance().DrawClubScreen(fixture.clubid[1]);
                });
                // A possession value of 0 for the home side is treated as not yet played, so
                // kick-off time is shown instead of a score.
                if (fixture.possession[0] == 0)
                {
                    string locale = Helpers.GetLocale();
                    gameObject6.transform.Find("Panel/Time").GetComponent<Text>().text = fixture.Time.ToString("HH:mm", CultureInfo.CreateSpecificCulture(locale));
                    if (fixture.competitiontype == 4)
                    {
                        EngineQuick.ContinentalSecondLegDetails continentalSecondLegDetails = EngineQuick.IsContinentalSecondLeg(fixture);
                        if (continentalSecondLegDetails.isSecondLeg)
                        {
                            // Passing false keeps the template's local position and scale under
                            // the new parent.
                            GameObject gameObject7 = Object.Instantiate(gameObject4.transform.Find("Agg-Pen").gameObject, gameObject5.transform, false);
                            gameObject7.SetActive(true);
                            gameObject7.transform.Find("PenTitle").gameObject.SetActive(false);
                            gameObject7.transform.Find("PenScore").gameObject.SetActive(false);
                            gameObject7.transform.Find("AggTitle").GetComponent<Text>().text = Translation.GetText("mr-score-summary-leg-1-score");
                            // Printed as score[1]-score[0] so the first-leg result reads in this
                            // fixture's home-away order, as the aggregate at 227 does.
                            gameObject7.transform.Find("AggScore").GetComponent<Text>().text = continentalSecondLegDetails.firstLegFix.score[1] + "-" + continentalSecondLegDetails.firstLegFix.score[0];
                            // Counts the extra line so the container height at 96 or 244 includes
                            // it.
                            num6++;
                        }
                    }
                }
                else
                {
                    // Desktop hides the whole panel. Other platforms hide only the time.
                    if (Game.isDesktop)
                    {
                        gameObject6.transform.Find("Panel").gameObject.SetActive(false);
                    }
                    else
                    {
                        gameObject6.transform.Find("Panel/Time").gameObject.SetActive(false);
                    }
                    GameObject gameObject8 = gameObject6.transform.Find("Score").gameObject;
                    gameObject8.gameObject.SetActive(true);
                    gameObject8.transform.Find("HomeScore").GetComponent<Text>().text = fixture.score[0].ToString();
                    gameObject8.transform.Find("AwayScore").GetComponent<Text>().text = fixture.score[1].ToString();
                    gameObject8.GetComponent<Button>().onClick.AddListener(delegate
                    {
                        ModalController.Instance().ShowMatchReportModal(new MatchReportScreenStackOpts
                        {
                            fixture = fixture
                        });
                    });
                    // Penalties show only when either side scored at least one.
                    bool flag = fixture.pen[0] > 0 || fixture.pen[1] > 0;
                    EngineQuick.ContinentalSecondLegDetails continentalSecondLegDetails = new EngineQuick.ContinentalSecondLegDetails
                    {
                        isSecondLeg = false
                    };
                    if (fixture.competitiontype == 4)
                    {
                        continentalSecondLegDetails = EngineQuick.IsContinentalSecondLeg(fixture);
                    }
                    if (flag || continentalSecondLegDetails.isSecondLeg)
                    {
                        GameObject gameObject9 = Object.Instantiate(gameObject4.transform.Find("Agg-Pen").gameObject, gameObject5.transform, false);
                        gameObject9.SetActive(true);
                        if (flag)
                        {
                            gameObject9.transform.Find("PenTitle").GetComponent<Text>().text = Translation.GetText("penalties");
                            gameObject9.transform.Find("PenScore").GetComponent<Text>().text = fixture.pen[0] + "-" + fixture.pen[1];
                        }
                        else
                        {
                            gameObject9.transform.Find("PenTitle").gameObject.SetActive(false);
                            gameObject9.transform.Find("PenScore").gameObject.SetActive(false);
                        }
                        if (continentalSecondLegDetails.isSecondLeg)
                        {
                            gameObject9.transform.Find("AggTitle").GetComponent<Text>().text = Translation.GetText("aggregate-score");
                            // The home club here was the away club in the first leg, so its total
                            // is first-leg score[1] plus this score[0]. For example, a first leg
                            // of 0-1 and a second leg of 1-2 gives 1+1 and 0+2, so "2-2".
                            gameObject9.transform.Find("AggScore").GetComponent<Text>().text = (continentalSecondLegDetails.firstLegFix.score[1] + fixture.score[0]) + "-" + (continentalSecondLegDetails.firstLegFix.score[0] + fixture.score[1]);
                            if (continentalSecondLegDetails.awayGoalWin)
                            {
                                Text component2 = gameObject9.transform.Find("AggScore").GetComponent<Text>();
                                // Names the away club when its away goals here beat the home
                                // club's away goals in the first leg, otherwise the home club.
                                // With the legs above, 2 > 1 names the away club. An equal count
                                // names the home club.
                                component2.text = component2.text + " (" + Translation.GetText("mr-score-summary-away-goals").Replace("{Club Name}", (fixture.score[1] > continentalSecondLegDetails.firstLegFix.score[1]) ? Club.GetName(fixture.clubid[1]) : Club.GetName(fixture.clubid[0])) + ")";
                            }
                        }
                        else
                        {
                            gameObject9.transform.Find("AggTitle").gameObject.SetActive(false);
                            gameObject9.transform.Find("AggScore").gameObject.SetActive(false);
                        }
                        num6++;
                    }
                }
                // Counts every shown fixture, played or not, for the height calculation.
                num5++;
            }
            // The last container is never closed by a group change, so it is sized here.
            RectTransform component3 = gameObject5.GetComponent<RectTransform>();
            component3.sizeDelta = new Vector2(component3.sizeDelta.x, num5 * y2 + num6 * y3 + y);
        }

        /// <summary>
        /// Loads the header logo for league (2), continental (4) or cup (3) competitions. Any other
        /// type, or a missing logo, hides the image slot so no empty frame shows.
        /// </summary>
        public void LoadHeaderImage(GameObject LeagueClone, int lastCompType, int lastCompID, int lastCountryID)
        {
            string text = string.Empty;
            bool flag = false;
            switch (lastCompType)
            {
                case 2:
                    if (Game.instance.g_LeagueData.ContainsKey(lastCompID) && Game.instance.g_LeagueData[lastCompID].PhotoFilename != null)
                    {
                        text = Game.instance.g_LeagueData[lastCompID].PhotoFilename;
                        flag = true;
                        StartCoroutine(Game.instance.LoadImage(Helpers.GetLeagueImageUrl(text), text, LeagueClone.transform.Find("Header/LeagueImage/Image").GetComponent<Image>(), Game.instance.cachedLeagueImages, "SM2018_league_image_cache", "https://images.example/images/logos/leagues/"));
                    }
                    break;
                case 4:
                    if (Game.instance.g_continentalCompetitions.ContainsKey(lastCompID) && Game.instance.g_continentalCompetitions[lastCompID].LogoFilename != null)
                    {
                        flag = true;
                        text = Game.instance.g_continentalCompetitions[lastCompID].LogoFilename;
                        StartCoroutine(Game.instance.LoadImage(Helpers.GetCupImageUrl(text), text, LeagueClone.transform.Find("Header/LeagueImage/Image").GetComponent<Image>(), Game.instance.cachedCupImages, "SM2018_cup_image_cache", "https://images.example/images/logos/cups/"));
                    }
                    break;
                case 3:
                    {
                        Cup cup = Game.instance.g_season.GetCup(lastCountryID, lastCompID);
                        if (cup != null)
                        {
                            text = cup.LogoFilename;
                        }
                        if (cup != null && text != null)
                        {
                            flag = true;
                            // Cups with CompetitionID 2 or 3 load LogoFilename as a Resources path
                            // instead of downloading it.
                            if (cup.CompetitionID == 2 || cup.CompetitionID == 3)
                            {
                                LeagueClone.transform.Find("Header/LeagueImage/Image").GetComponent<Image>().sprite = Resources.Load<Sprite>(cup.LogoFilename);
                            }
                            else
                            {
                                StartCoroutine(Game.instance.LoadImage(Helpers.GetCupImageUrl(text), text, LeagueClone.transform.Find("Header/LeagueImage/Image").GetComponent<Image>(), Game.instance.cachedCupImages, "SM2018_cup_image_cache", "https://images.example/images/logos/cups/"));
                            }
                        }
                        break;
                    }
            }
            if (!flag)
            {
                LeagueClone.transform.Find("Header/LeagueImage").gameObject.SetActive(false);
            }
        }
    }
}
