/*
 * Builds and runs the youth academy screen: a facilities tech tree for the youth facility and a
 * list of player cards, with one toggle button switching between the two containers. Cards are
 * clones of a hidden "PlayerCard" template, and each clone is named with its player id, so the
 * card names are the only record of which players are shown. YouthScreenRefresh compares those
 * names with YouthAcademy.GetPromotedYouthPlayers, adds cards for new players, destroys cards for
 * players who are gone, then updates the count title. Every method picks its results panel by the
 * same Game.instance.IsChinaBuild test, and that panel also decides whether cards get a release
 * button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


namespace cyberio
{
	public class YouthScreen : FacilitiesTechTree
	{
		
		public YouthScreen(){}

		// The screen is drawn once, when it first shows: its tree, toggle button and card template.
		void Awake() {
			drawYouthScreen();
		}
		
		public void drawYouthScreen() {
			
			GameObject gameCanvas = UI.GetInstance().gameCanvas;
			GameObject youthScreen = gameCanvas.transform.Find("youthScreen").gameObject;
			GameObject youth = youthScreen.transform.Find("YouthContainer").gameObject;
			GameObject tree = youthScreen.transform.Find("TreeContainer").gameObject;

            Translation.TranslateYouthScreen(this.gameObject);
			// The facility type enum is cast to int because DrawTechTree takes the type as a
			// number.
			DrawTechTree (youthScreen, tree, (int)Facilities.FaciltyTypes.youth);

			youthScreen.transform.Find ("ToggleButton").GetComponent<Button>().onClick.AddListener (
				new UnityAction (
					
				() => {
				
				SwitchScreens();
				
				}

			)
			);

			// This template is hidden rather than removed, because AddYouthPlayerCard finds it by
			// name and clones it for every card.
			GameObject cardRaw = Game.instance.IsChinaBuild ? youthScreen.transform.Find ("YouthContainer/YouthResultsChina/ScrollView/Cards/PlayerCard").gameObject : youthScreen.transform.Find ("YouthContainer/YouthResults/ScrollView/Cards/PlayerCard").gameObject;

			// Set release button text
			if (Game.instance.IsChinaBuild) {
				cardRaw.transform.Find ("ReleaseBtn/Text").GetComponent<Text> ().text = Translation.GetText("staff-release");
			}
			cardRaw.SetActive (false);


			// Setup "none"
			if (Game.instance.IsChinaBuild) {
				youthScreen.transform.Find("YouthContainer/YouthResultsChina/None/Text").GetComponent<Text>().text = Translation.GetText("None");
				// Only one results panel is set active here; in the other branch the IsChinaBuild
				// panel is hidden only when not on desktop.
				youthScreen.transform.Find("YouthContainer/YouthResults").gameObject.SetActive(false);
			} else {
				youthScreen.transform.Find("YouthContainer/YouthResults/None/Text").GetComponent<Text>().text = Translation.GetText("None");
				youthScreen.transform.Find("YouthContainer/YouthResults").gameObject.SetActive(true);
				if (!Game.isDesktop)
					youthScreen.transform.Find("YouthContainer/YouthResultsChina").gameObject.SetActive(false);
			}
			// Matches the button's image and text to whichever containers are active at start.
			SetToggleButtonText(youthScreen, youth, tree);

			if (Application.identifier.Contains("com.jallevik.cyberio")) {
				transform.Find ("ToggleButton/Image").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("ChinaShop/clubpoint");
			}
		}

		// Click Back/Assign Points button
		public void SwitchScreens(int forceScreen = 0) {
			
			GameObject gameCanvas = UI.GetInstance().gameCanvas;
			GameObject youthScreen = gameCanvas.transform.Find ("youthScreen").gameObject;
			GameObject youth = youthScreen.transform.Find ("YouthContainer").gameObject;
			GameObject tree = youthScreen.transform.Find ("TreeContainer").gameObject;

			// A non-zero value sets both containers from it, so a value such as 3 hides both. A
			// zero value flips each container on its own, so two containers that start in the same
			// state stay in the same state.
			if(forceScreen!=0) { // 1=Assign, 2=Youth, 0=Toggle
				youth.SetActive(forceScreen==2);
				tree.SetActive(forceScreen==1);
			} else {
				youth.SetActive(!youth.activeSelf);
				tree.SetActive(!tree.activeSelf);
			}
			SetToggleButtonText(youthScreen, youth, tree);

			// Showing the youth list marks every youth player as viewed and brings the cards up to
			// date.
			if (youth.activeSelf) {
				YouthAcademy.SetAllYouthPlayersViewed ();
                YouthScreenRefresh ();
            }
		}

		public static void SetToggleButtonText(GameObject youthScreen, GameObject youthContainer, GameObject treeContainer)
        {
            // The image shows only while the youth list is visible. The text names the view the
            // button will switch to.
            youthScreen.transform.Find("ToggleButton/Image").gameObject.SetActive(youthContainer.activeSelf);
            youthScreen.transform.Find("ToggleButton/Text").GetComponent<Text>().text = treeContainer.activeSelf ? Translation.GetText("view-youth-players") : Translation.GetText("assign-points");
        }

        #region Youth Player Cards

        // Called when player clicks View Youth or Assign Points
        public void YouthScreenRefresh() {

			// With cards shown for ids [4, 7] and promoted ids [7, 9], a card is added for 9, the
			// card for 4 is removed, and the card for 7 is kept unchanged.
			List<int> youthPlayersDisplayed = GetYouthPlayersDisplayed ();
			//-------------------------------
			// Add missing youth players
			AddMissingYouthPlayers (youthPlayersDisplayed);

			// Remove players not in youth academy
			RemoveFormerYouthPlayers (youthPlayersDisplayed);

			//-------------------------------
			// Update vacancy and capacity
			UpdateVacancyAndCapacity();
		}

		// Get the player ids currently being rendered
		public List<int> GetYouthPlayersDisplayed() {
			GameObject cardsContainer = Game.instance.IsChinaBuild ? transform.Find ("YouthContainer/YouthResultsChina/ScrollView/Cards").gameObject : transform.Find ("YouthContainer/YouthResults/ScrollView/Cards").gameObject;
			cardsContainer.SetActive (true);
			List<int> youthPlayersDisplayed = new List<int>();
			foreach (Transform card in cardsContainer.transform)
			{
				// Every child except the template is parsed as an int, so any other child whose
				// name is not a number throws a FormatException.
				if (card.name != "PlayerCard")
					youthPlayersDisplayed.Add (int.Parse (card.name));
			}
			return youthPlayersDisplayed;
		}

		// Add youth players missing from player cards
		public void AddMissingYouthPlayers(List<int> displayedYouthPlayers)
		{
			List<int> youthPlayers = YouthAcademy.GetPromotedYouthPlayers ();
			foreach (int playerId in youthPlayers) {
				// Adds a card for each promoted id that has no card yet. Ids already displayed are
				// never redrawn.
				if (displayedYouthPlayers.IndexOf (playerId) == -1) {
					AddYouthPlayerCard (playerId);
				}
			}
		}

		// Initialise player card and display
		public void AddYouthPlayerCard(int playerId) {
			GameObject cardsContainer = Game.instance.IsChinaBuild ? transform.Find ("YouthContainer/YouthResultsChina/ScrollView/Cards").gameObject : transform.Find ("YouthContainer/YouthResults/ScrollView/Cards").gameObject;
			GameObject cardRaw = cardsContainer.transform.Find ("PlayerCard").gameObject;

			//add results area 
			GameObject card = Instantiate(cardRaw, cardsContainer.transform, false);
			card.SetActive(true);
			card.name = playerId.ToString ();
			// New cards go to the top, so the most recently added player is listed first.
			card.transform.SetSiblingIndex (0); // Move to top
			card.GetComponent<Button> ().onClick.RemoveAllListeners ();
			card.GetComponent<Button>().onClick.AddListener (
				() => {
					// The lambda captures this card's playerId, so each card opens its own
					// player's page.
					UI.GetInstance().ShowPlayerPage(playerId);
				}
			);

			PlayerCard PC = card.GetComponent<PlayerCard>();
			PC.GetPlayerImage(playerId);
			PC.FillPlayerDetails(playerId, Player.GetClubID(playerId, DateTime.MinValue));
			PC.InitAttributesPanel ();
			PC.DrawPlayerMiniAttributes (playerId, false);

			if (Game.instance.IsChinaBuild) {
				card.transform.Find ("ReleaseBtn").GetComponent<Button> ().onClick.AddListener (
					() => {
						// After the release, the refresh compares the cards with the academy list
						// again. The card is removed only if the released id is no longer among
						// the promoted players.
						Player.ReleasePlayer (playerId);
						YouthScreenRefresh ();
					}
				);
			}
		}

		// Remove youth player cards not in promoted youth players
		public void RemoveFormerYouthPlayers(List<int> displayedYouthPlayers)
		{
			List<int> youthPlayers = YouthAcademy.GetPromotedYouthPlayers ();
			// Invalid players currently being displayed
			foreach (int playerId in displayedYouthPlayers) {
				if (youthPlayers.IndexOf (playerId) == -1) {
					RemoveYouthPlayerCard (playerId);
				}
			}
		}

		// Destroy player card
		public void RemoveYouthPlayerCard(int playerId) {
			GameObject cardsContainer = Game.instance.IsChinaBuild ? transform.Find ("YouthContainer/YouthResultsChina/ScrollView/Cards").gameObject : transform.Find ("YouthContainer/YouthResults/ScrollView/Cards").gameObject;
			Transform card = cardsContainer.transform.Find (playerId.ToString ());
			// A card that is not found is ignored, so removing an id that has no card does
			// nothing.
			if (card != null) {
				// Unity's Destroy waits until the end of the frame, so the card stays a child of
				// the container until then.
				Destroy (card.gameObject);
			}
		}

		// Show vacancy and capacity
		public void UpdateVacancyAndCapacity() {
			int youthAcademyCapacity = YouthAcademy.GetInstance().GetYouthAcademyCapacity ();
			List<int> promotedYouthPlayers = YouthAcademy.GetPromotedYouthPlayers();
			// With 3 promoted players and a capacity of 5, the title reads the translated
			// "youth-players" text followed by "(3/5)".
			transform.Find ("YouthContainer/titlebox/Text").GetComponent<Text> ().text = Translation.GetText("youth-players") + " (" + promotedYouthPlayers.Count + "/" + youthAcademyCapacity + ")";
			if (Game.instance.IsChinaBuild) {
				transform.Find ("YouthContainer/YouthResultsChina").gameObject.SetActive (true);
				// Exactly one of the scroll view and the "None" message is shown, depending on
				// whether there are any promoted players.
				transform.Find ("YouthContainer/YouthResultsChina/ScrollView").gameObject.SetActive (promotedYouthPlayers.Count > 0);
				transform.Find ("YouthContainer/YouthResultsChina/None").gameObject.SetActive (promotedYouthPlayers.Count == 0);
			} else {
				transform.Find ("YouthContainer/YouthResults").gameObject.SetActive (true);
				transform.Find ("YouthContainer/YouthResults/ScrollView").gameObject.SetActive (promotedYouthPlayers.Count > 0);
				transform.Find ("YouthContainer/YouthResults/None").gameObject.SetActive (promotedYouthPlayers.Count == 0);
			}
		}
		#endregion



  }
}
