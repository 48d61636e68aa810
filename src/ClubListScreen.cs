/*
 * Rebuilds the club list for one league in the club list screen's scroll view. Rows from an
 * earlier draw are destroyed, except child 0, which is a helper row used as the template. The
 * helper row is then cloned once per club ID in the league. Each clone is named, given the club's
 * name, wired to open that club's screen and has its logo loaded by a coroutine.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Assertions;

namespace cyberio
{
		public class ClubListScreen : UnityEngine.MonoBehaviour
		{
				public ClubListScreen ()
				{

				}

				public void drawClubList (int leagueID)
				{
						Game game = Game.instance;
						GameObject gameCanvas = UI.GetInstance().gameCanvas;
						GameObject clubListScreen = gameCanvas.transform.Find("clubListScreen").gameObject;
						GameObject scrollView = clubListScreen.transform.Find("Container/ScrollView").gameObject;
						GameObject viewPort = scrollView.transform.Find("ClubList").gameObject;
						GameObject helperRow = scrollView.transform.Find("ClubList/HelperRow").gameObject;

						// The league ID is used directly as the key, so it must exist in the
						// game's league data.
						LeagueData leagueData = game.g_LeagueData [leagueID];

						// Init Title
						clubListScreen.transform.Find("Container/TitlePanel/Text").GetComponent<UnityEngine.UI.Text> ().text = Translation.GetText ("club-search-results");

						// Clean the scrollview to populate it with the clubs

						int childCount = viewPort.transform.childCount;
						for (int i = 1; i < childCount; i++) { // Start to one to exclude the helper row object
								GameObject clubRow = viewPort.transform.GetChild (i).gameObject;
								// Unity removes destroyed objects only at the end of the frame, so
								// the child count read before the loop stays valid.
								Destroy (clubRow);
						}

						int clubCount = 0;

						foreach(short clubID in leagueData.ClubIDs) {

								GameObject newClubRow = Instantiate (helperRow);
								// SetParent keeps the world position by default, so scale and
								// local position are copied from the helper row afterwards.
								newClubRow.transform.SetParent (viewPort.transform);
								newClubRow.transform.localScale = helperRow.transform.localScale;
								newClubRow.transform.localPosition = helperRow.transform.localPosition;

								newClubRow.SetActive (true);

								// Copy the club id on the object name
								newClubRow.name = "Club " + clubID;

								// Open the club screen on click
								newClubRow.GetComponent<Button> ().onClick.AddListener (delegate {
										// Each foreach iteration gets its own clubID, so each
										// row's listener opens its own club.
										UI.GetInstance().DrawClubScreen(clubID);
								});

								// Set the club name
								newClubRow.transform.Find ("ClubName").GetComponent<UnityEngine.UI.Text> ().text = Club.GetName(clubID);

								string logoFilename = Game.instance.g_ClubData [clubID].LogoFilename;
								// The coroutine runs on this component, so a logo stops loading if
								// the component is disabled or destroyed.
								StartCoroutine (Game.instance.LoadImage (Helpers.GetClubImageUrl(logoFilename), logoFilename, newClubRow.transform.Find ("ClubImage").GetComponent<UnityEngine.UI.Image> (), Game.instance.cachedClubImages, "SM2019_club_image_cache", "https://images.example/images/logos/clubs/"));

								clubCount++;
						}
				}
		}
}
