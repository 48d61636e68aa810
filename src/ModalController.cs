/*
 * Builds and runs the game's modal dialogs: reward and bonus popups, promotions, settings, save
 * and load, name packs, news, confirmations and a Facebook friends leaderboard with gifts.
 * DisplayModal wraps each prefab in a new modal panel and pushes that panel onto openModals.
 * CloseModal and CloseAllModals pop or clear that stack, so the modals shown here are closed
 * through them. Server calls post through AjaxRequest and finish in callbacks that find their
 * modal again by its object name, so those names must match the ones set when the modal opens.
 * Friends, names and picture urls from the Graph API callbacks go into shared dictionaries, which
 * the leaderboard callback reads when it draws its rows.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Facebook.Unity;

namespace cyberio
{
	public partial class ModalController : MonoBehaviour
	{
		/// <summary>
		/// Shows the manager points just earned, with their reason. On mobile, when a rewarded
		/// video is available and the player is not VIP, it also offers a video through
		/// AdsController; otherwise only a continue button remains.
		/// </summary>
		public void showXPToast(string reason, int points)
		{
			// Nothing is shown while debug tools are processing.
			if(Game.instance.DEBUG_TOOLS_PROCESSING)
				return;

			GameObject screen = null;
			// Desktop loads its own prefab straight from Resources; other platforms go through the
			// loader that tries an asset bundle before Resources.
			if (Game.isDesktop) {
				screen = Resources.Load<GameObject> ("Modals/XpRewardModal_Desktop");
			} else {
				screen = UI.GetInstance().LoadScreenFromAssetBundleOrResources(ref screen, "XpRewardModal", "Modals");
			}

			var modal = DisplayModal(screen, Translation.GetText("manager-points"));
			// DisplayModal returns null when no prefab was found, so nothing is filled in.
			if(modal == null)
				return;

			var panel = modal.transform.Find("BottomPanel/RewardsPanel");
			panel.Find("ManagerPointsAmount").GetComponent<Text>().text = points.ToString();
			panel.Find("ManagerPointsAmountText").GetComponent<Text>().text = Translation.GetText("manager-points");
			panel.Find("ManagerReason").GetComponent<Text>().text = reason;
			// The description names the points through the template's ManagerPoints placeholder,
			// filled with the translated points label.
			panel.Find("ManagerDescription").GetComponent<Text>().text = Translation.TemplateReplace(
				Translation.GetText("double-manager-points-vid"),
				new Dictionary<string, string>{
					{"ManagerPoints", Translation.GetText("manager-points")}
				}
			);

			modal.transform.Find("BottomPanel/RewardsPanel/RewardsTopBar/RewardsText").GetComponent<Text>().text = Translation.GetText("rewards");
			// The desktop and mobile prefabs place the close button at different depths; the path
			// chosen here is reused for its label below.
			string panelButtonPath = "BottomPanel/Panel/Close";
			if (Game.isDesktop) {
				panelButtonPath = "BottomPanel/Close";
			}
			modal.transform.Find(panelButtonPath).GetComponent<Button>().onClick.AddListener(delegate () 
			{
				// Music volume is set again from the "Music" setting (1 means on) before the modal
				// closes.
				AudioController.Instance.changeVolume(PlayerPrefs.GetInt("Music") == 1 ? true : false) ;
				CloseModal();
			});

			// Any one of these hides the video offer: desktop, an ad that failed to load, or VIP
			// equal to 1. For example, a mobile VIP player gets only the continue button.
			if(Game.isDesktop || rewardAdFailedToLoad || Game.instance.VIP==1)
			{
				modal.transform.Find("BottomPanel/RewardsPanel/ManagerDescription").gameObject.SetActive(false);

				modal.transform.Find(panelButtonPath + "/Text").GetComponent<Text>().text = Translation.GetText("continue");

				if (Game.isDesktop) {
					modal.transform.Find("BottomPanel/WatchVideo").gameObject.SetActive(false) ;
				} else {
					modal.transform.Find("BottomPanel/Panel/WatchVideo").gameObject.SetActive(false) ;
				}
			}
			else
			{
				// Only mobile reaches this branch, so the mobile paths under BottomPanel/Panel are
				// used directly.
				modal.transform.Find("BottomPanel/Panel/Close/Text").GetComponent<Text>().text = Translation.GetText("no-thanks");
				modal.transform.Find("BottomPanel/Panel/WatchVideo/Text").GetComponent<Text>().text = Translation.GetText("claim-reward");

				modal.transform.Find("BottomPanel/Panel/WatchVideo").GetComponent<Button>().onClick.AddListener (delegate () 
				{
					// Clicking asks AdsController for a video of type DoubleMatchReward; the close
					// button stays as the way out.
					AdsController.Instance.ShowRewardVideo(RewardVideoType.DoubleMatchReward);
				});
			}
		}

		/// <summary>
		/// Opens the cross-promotion modal with an empty title; its play button opens an external
		/// link in the browser.
		/// </summary>
		public void showCrossPromotionModal()
		{
			GameObject screen = null;
			screen = UI.GetInstance().LoadScreenFromAssetBundleOrResources(ref screen, "CrossPromotionModal", "Modals");
			var modal = DisplayModal(screen, string.Empty);
			modal.transform.Find("BottomPanel/BuyButton/Text").GetComponent<Text>().text = Translation.GetText("play");
			
			modal.transform.Find("BottomPanel/BuyButton").GetComponent<Button>().onClick.AddListener(delegate () 
			{
				Application.OpenURL("http://link.example/promo");
			});
		}

		/// <summary>
		/// Fills the promotion modal's text from Game.SM20Text and loads its logo, background and
		/// stripe images, each in its own coroutine through the shared PromoImageCache.
		/// </summary>
		public void ShowSM20PromoModal()
		{
			var screen 	= Resources.Load<GameObject>("Modals/SM20PromoModal");
			var modal = DisplayModal(screen, "SM 2020");
			var panel = modal.transform.Find("BottomPanel").gameObject;
			string smText = string.Empty;

			// There are three cases: an empty SM20Text leaves the text empty; "coming-soon" puts a
			// fixed name before its translation; any other key is translated with one placeholder
			// replaced by the longer name.
			if(Game.SM20Text != string.Empty)
			{
				if (Game.SM20Text == "coming-soon")
				{
					smText = "Soccer Manager 2020 " + Translation.GetText(Game.SM20Text);
				}
				else
				{
					smText = Translation.TemplateReplace(
										Translation.GetText(Game.SM20Text),
										new Dictionary<string, string>{
											{"Soccer Manager", "Soccer Manager 2020"}
									});
				}
			}

			panel.transform.Find("Container/PromoContainer/Panel/Text").GetComponent<Text>().text = smText;

			string url = "https://images.example/images/assets/";
			StartCoroutine(Game.instance.LoadImage(url + "SM20_Logo.png", "SM20_Logo.png", panel.transform.Find("Container/PromoContainer/Panel/Logo").GetComponent<Image>(), PromoImageCache, string.Empty, string.Empty));
			StartCoroutine(Game.instance.LoadImage(url + "SM20_Background.png", "SM20_Background.png", panel.transform.Find("Container/PromoContainer/Panel/Info").GetComponent<Image>(), PromoImageCache, string.Empty, string.Empty));
			StartCoroutine(Game.instance.LoadImage(url + "SM20_Background.png", "SM20_Background.png", panel.transform.Find("Container").GetComponent<Image>(), PromoImageCache, string.Empty, string.Empty));
			StartCoroutine(Game.instance.LoadImage(url + "SM20_Stripe.png", "SM20_Stripe.png", panel.transform.Find("Container/PromoContainer/Panel/Info/panel").GetComponent<Image>(), PromoImageCache, string.Empty, string.Empty));

			// GoogleBuyButton is shown and AppleBuyButton hidden on every platform; the click
			// opens Game.SM20AppLink.
			panel.transform.Find("Container/PromoContainer/Panel/GoogleBuyButton").gameObject.SetActive(true);
			panel.transform.Find("Container/PromoContainer/Panel/AppleBuyButton").gameObject.SetActive(false);
			panel.transform.Find("Container/PromoContainer/Panel/GoogleBuyButton").GetComponent<Button>().onClick.AddListener(delegate () 
			{
				Application.OpenURL(Game.SM20AppLink);
			});
		}

		/// <summary>
		/// After delay seconds, CloseModal closes whichever modal is on top at that moment. For
		/// example, with delay 2 and a confirm modal opened after one second, the confirm modal
		/// closes. Run it with StartCoroutine.
		/// </summary>
		public IEnumerator closeModalAfterTime(GameObject modal, float delay)
		{
			yield return new WaitForSeconds(delay);

			CloseModal ();
		}

		/// <summary>
		/// Loads the desktop or mobile scout report prefab and lets its PreviewNextMatchModal
		/// component draw the preview for opponent oppID, passing Params on unchanged.
		/// </summary>
		public void ShowNextMatchPreviewModal(short oppID, object[] Params)
		{
			GameObject screen;
			string reportModalPath = Game.isDesktop ? "Modals/Opposition_Report_Modal_Desktop" : "Modals/Opposition_Report_Modal";
			screen = Resources.Load<GameObject>(reportModalPath);
			var modal = DisplayModal(screen, Translation.GetText("scout-report"));
			if(Game.isDesktop)
			{
				var modalRect = GameObject.Find("ModalPanel(Clone)/Opposition_Report_Modal_Desktop(Clone)").GetComponent<RectTransform>();
			}
			modal.GetComponent<PreviewNextMatchModal>().DrawNextMatchPreview(oppID, Params);
		}

		/// <summary>
		/// Starts the friends chain. It logs in first if needed, then asks the Graph API for the
		/// player's own profile and for the friends with id, picture and name;
		/// FacebookFriendsCallback continues from there.
		/// </summary>
		private void GetFacebookFriends()
		{
			 Debug.Log ("GetFacebookFriends()");
			if (!FacebookManager.IsLoggedIn ()) {
				FacebookManager.FacebookLogin (new FacebookCallback (delegate (bool loginSuccess, object loginResult) {
					if (loginSuccess) {
						// User has logged into facebook, get friends
						if (Facebook.Unity.FB.IsInitialized && Facebook.Unity.FB.IsLoggedIn) {
							GetUserFacebookPicture();
							Facebook.Unity.FB.API ("/me/friends?fields=id,picture,name", HttpMethod.GET, FacebookFriendsCallback);
						}
					}
				}));
			} else {
				GetUserFacebookPicture();
				Facebook.Unity.FB.API ("/me/friends?fields=id,picture,name", HttpMethod.GET, FacebookFriendsCallback);
			}
		}

		/// <summary>
		/// Stores each friend's name and picture url by Facebook id. It then re-reads the raw
		/// "data" array as JSON text with SimpleJSON and sends it to the server as the friends list
		/// for the leaderboard.
		/// </summary>
		private void FacebookFriendsCallback (IGraphResult result)
		{
			Debug.Log ("88--8-8-8-8-8-8 - FacebookFriendsCallback data: "); 
		
			var dict = result.ResultDictionary;
			// The casts expect data to be a list of objects, each with id, name and
			// picture.data.url; any other shape throws.
			var data = (List<object>) dict ["data"];

			foreach(object entry in data){
				Dictionary<string, object> fbUserData = (Dictionary<string, object>) entry;
				string fbID = fbUserData ["id"].ToString();
				Dictionary<string, object> picture = (Dictionary<string, object>) fbUserData ["picture"];
				Dictionary<string, object> pictureData = (Dictionary<string, object>) picture ["data"];
				facebookName [fbID] = (string)fbUserData ["name"];
				string url = pictureData ["url"].ToString ();
				facebookImageUrl [fbID] = url;
				// facebookIDs is a list, so an id is added again each time a callback reports it,
				// while the dictionaries just overwrite.
				facebookIDs.Add(fbID);
			}
						
			// Send Friends list to server
			var json = SimpleJSON.JSON.Parse(result.RawResult);
			string strFriendsResult = json["data"].ToString();
			GetFacebookLeaderboard(strFriendsResult);
		}

		/// <summary>
		/// Joins the id and the url's last eight characters. For example, id "42" and a url ending
		/// "pic1.jpg" give "42pic1.jpg"; the url needs at least eight characters.
		/// </summary>
		public string GetFacebookImageName (string facebookID, string url)
		{
			return facebookID + url.Substring (url.Length - 8);
		}

		/// <summary>
		/// Looks for the picture in three places in turn: facebookImageSprites keyed by url, then a
		/// file named imageName under facebookImgDir, and last a Graph API request for a 128 by 128
		/// square picture. A hit from the file or the API is stored in memory, so the next call for
		/// that url is served from there.
		/// </summary>
		public void GetFacebookImage(string url, string facebookID, string imageName, Image img)
		{
			Debug.Log ("Get Facebook image for facebookID:" + facebookID);

			if (facebookImageSprites.ContainsKey (url)) {
				Debug.Log ("Getting Facebook image from memory for facebookID:" + facebookID);
				var sprite = facebookImageSprites [url];

				if (img != null) {
					img.sprite = sprite;
				}
			} else {
				string fileName = Path.Combine(facebookImgDir, imageName);

				if(File.Exists(fileName))
				{
					Debug.Log ("Getting Facebook image from the device for facebookID:" + facebookID);
					byte[] byteArray = File.ReadAllBytes (fileName);
					// The 2 by 2 size is only a start; LoadImage resizes the texture to the
					// decoded image.
					Texture2D tex = new Texture2D (2,2, TextureFormat.BGRA32, false);
					tex.LoadImage(byteArray);
					var sprite = Sprite.Create (tex, new Rect(0,0,tex.width,tex.height), new Vector2(0.5f,0.5f));
					img.sprite = sprite;

					facebookImageSprites[url] = sprite;
				}
				else
				{
					Debug.Log ("Getting Facebook image from an API call for facebookID:" + facebookID);

					Facebook.Unity.FB.API ("/"+facebookID+"/picture?type=square&height=128&width=128", HttpMethod.GET, delegate(IGraphResult result) {
						// cache is true, so the downloaded sprite is stored under the url from the
						// friends data, not under the API path.
						FetchFacebookImageAPICallback (result, url, imageName, img, true);
					});
				}
			}
		}

		/// <summary>
		/// When the result has no texture, only a log line is written and the image keeps its
		/// sprite. Otherwise the texture becomes a full-size sprite pivoted at the centre, stored
		/// under url when cache is set.
		/// </summary>
		public void FetchFacebookImageAPICallback(IGraphResult result, string url, string imageName, Image imageToChange, bool cache)
		{
			if (result.Texture == null) {
				// Handle error
				Debug.Log("Failed to download image");
			} else {
				Texture2D tex = result.Texture;
				var sprite = Sprite.Create (tex, new Rect(0,0,tex.width,tex.height), new Vector2(0.5f,0.5f));
				imageToChange.sprite = sprite;
				if(cache)
				{
					facebookImageSprites[url] = sprite;
				}
			}
		}

		/// <summary>
		/// Requests the player's own id, name and picture; the callback adds them to the same
		/// dictionaries as the friends, so the player's row can show them too.
		/// </summary>
		private void GetUserFacebookPicture() {
			Debug.Log ("GetUserFacebookPicture()()");
			if (Facebook.Unity.FB.IsInitialized && Facebook.Unity.FB.IsLoggedIn) {
				Facebook.Unity.FB.API ("/me?fields=id,picture,name", HttpMethod.GET, UserFacebookPictureCallback);
			} 
		}

		private void UserFacebookPictureCallback (IGraphResult result)
		{
			var data = result.ResultDictionary;
			string fbID = data ["id"].ToString();
			Dictionary<string, object> picture = (Dictionary<string, object>) data ["picture"];
			Dictionary<string, object> pictureData = (Dictionary<string, object>) picture ["data"];
			string url = pictureData ["url"].ToString ();
			facebookName [fbID] = (string)data ["name"];
			facebookImageUrl [fbID] = url;
			facebookIDs.Add(fbID);
		}

		/// <summary>
		/// Posts the friends list to the server with the player's Facebook user id and the current
		/// access token; FacebookLeaderboardCallback draws the reply.
		/// </summary>
		public void GetFacebookLeaderboard(string friendsData)
		{
			Debug.Log ("88--8-8-8-8-8-8 - FacebookLoginCallback friendsData is: " + friendsData); 

			// Get the players facebook userID, or create a new one
			string fbUserID = PlayerPrefs.GetString("preffacebookid");

			// A current access token must exist when this runs.
			var accesstokenfb = AccessToken.CurrentAccessToken.TokenString;

			// The id is stored in PlayerPrefs "preffacebookid" on the first call; later calls
			// reuse that stored value.
			if (fbUserID == string.Empty)
			{
				var aToken = AccessToken.CurrentAccessToken;
				PlayerPrefs.SetString("preffacebookid", aToken.UserId);
				fbUserID = aToken.UserId;
			}
				
			AjaxRequest ajax = new AjaxRequest();
			Dictionary<string, string> vars = new Dictionary<string, string>();
			vars.Add("action", "facebookleaderboard");
			vars.Add("facebookuserid", fbUserID);
			vars.Add("accesstokenfb", accesstokenfb);
			vars.Add("friendsdata", friendsData);

			ajax.Post (vars, new AjaxRequestWWWCallback(FacebookLeaderboardCallback));
		}

		/// <summary>
		/// Claims a gift another customer sent. Every open modal closes first, then the bonus modal
		/// opens, and openPackCallback fills it from the claimGift answer.
		/// </summary>
		public void claimCustomerGift(int customerID)
		{
			CloseAllModals();
			GameObject screen = null;
			screen = UI.GetInstance().LoadScreenFromAssetBundleOrResources(ref screen, "BonusModal", "Modals");
			var modal = DisplayModal(screen, Translation.GetText("free-bonus"));
			if(modal == null)
				return;

			// China builds use the ChinaShop icons for club points and cash.
			if (Game.instance.IsChinaBuild) {
				modal.transform.Find("BottomPanel/Panel/ClubPoints/Image").GetComponent<Image>().sprite = Resources.Load<Sprite>("ChinaShop/clubpoint");
				modal.transform.Find("BottomPanel/Panel/Cash/Image").GetComponent<Image>().sprite = Resources.Load<Sprite>("ChinaShop/greencash1");
			}

			AjaxRequest ajax = UI.GetInstance().gameObject.AddComponent<AjaxRequest>();
			Dictionary<string, string> vars = new Dictionary<string, string>();
			vars.Add("action", "claimGift");
			vars.Add("sendfromID", customerID.ToString());
			vars.Add("custid", PlayerPrefs.GetString("prefservercid"));
			// waitingForAjaxRequest marks a pending answer, and ForceAjaxFinished clears it after
			// ten seconds if none comes. Any earlier timer is stopped first, so only one runs and
			// a leftover one cannot clear the flag early.
			waitingForAjaxRequest = true;
			if(ajaxWaitOverride != null) {
				StopCoroutine(ajaxWaitOverride);
			}
			ajaxWaitOverride = StartCoroutine(ForceAjaxFinished());
			ajax.Post (vars, new AjaxRequestWWWCallback(openPackCallback));
		}

		/// <summary>
		/// Sends a gift to customerID and hides that row's send box at once, without waiting for
		/// the answer. The row is found as "PlayerRow" plus the id, the name
		/// FacebookLeaderboardCallback gives it.
		/// </summary>
		public static void sendCustomerGift(int customerID)
		{
			AjaxRequest ajax = UI.GetInstance().gameObject.AddComponent<AjaxRequest>();
			Dictionary<string, string> vars = new Dictionary<string, string>();
			vars.Add("action", "sendGift");
			vars.Add("sendtoID", customerID.ToString());
			vars.Add("custid", PlayerPrefs.GetString("prefservercid"));
			ajax.Post (vars, new AjaxRequestWWWCallback(sendCustomerGiftCallback));

			GameObject modal = GameObject.Find ("FriendsLeaderboardModal(Clone)");
			GameObject leaderboardContainer = modal.transform.Find ("BottomPanel/LeaderboardContainer/ScrollView/UserPanel").gameObject;
			leaderboardContainer.transform.Find ("PlayerRow" + customerID + "/PlayerContent/Gift/SendBox").gameObject.SetActive(false);
		}

		/// <summary>
		/// A customerToID in the reply means success: a toast confirms it and a push notification
		/// (first argument 1) is queued for that customer.
		/// </summary>
		public static void sendCustomerGiftCallback (WWW response){
			var jsonDataResponse = SimpleJSON.JSON.Parse(response.text);
			var customerToIDResp = jsonDataResponse["customerToID"];
			if(customerToIDResp != null)
			{
				Helpers.ShowToast (Translation.GetText("gift-sent"));
				Game.instance.pushNotifications.SendPsuhNotificationToQue (1, customerToIDResp.AsInt);
			}
			else
			{
				Helpers.ShowToast (Translation.GetText("error-server"));
			}
		}

		/// <summary>
		/// Draws the friends leaderboard from the server's FacebookLeaderboardData array into the
		/// modal found by name. It clones the hidden PlayerRow template once per entry, in server
		/// order.
		/// </summary>
		public void FacebookLeaderboardCallback(UnityEngine.WWW response){
			Debug.Log ("88--8-8-8-8-8-8 - FacebookLeaderboardCallback() response.downloadHandler.text: "+response.text);

			GameObject modal = GameObject.Find ("FriendsLeaderboardModal(Clone)");
			GameObject leaderboardContainer = modal.transform.Find ("BottomPanel/LeaderboardContainer/ScrollView/UserPanel").gameObject;
			GameObject playerRowObj = leaderboardContainer.transform.Find ("PlayerRow").gameObject;

			var jsonDataResponse = SimpleJSON.JSON.Parse(response.text);
			var arrayResp = jsonDataResponse["FacebookLeaderboardData"];

			// The loading panel is hidden before the array is checked, so a missing array leaves
			// the headers with no rows.
			modal.transform.Find ("BottomPanel/LoadingPanel").gameObject.SetActive(false);
			modal.transform.Find ("BottomPanel/LeaderboardContainer/Invitefriends/WeeklyPoints").GetComponent<Text>().text = Translation.TemplateReplace(
				Translation.GetText("gift-timelimit-text"),
				new Dictionary<string, string>{
					{"24", "24"}
				}
			);
			modal.transform.Find ("BottomPanel/LeaderboardContainer/Headers/Pos").GetComponent<Text>().text = Translation.GetText("Squad-Position");
			modal.transform.Find ("BottomPanel/LeaderboardContainer/Headers/Name").GetComponent<Text>().text = Translation.GetText("Squad-Name");
			modal.transform.Find ("BottomPanel/LeaderboardContainer/Headers/WeeklyPoints").GetComponent<Text>().text = Translation.GetText("weekly-points");
			modal.transform.Find ("BottomPanel/LeaderboardContainer/Headers/MonthlyPoints").GetComponent<Text>().text = Translation.GetText("total-points");
			// The template's labels are set before the loop, so every clone copies the translated
			// texts.
			leaderboardContainer.transform.Find ("PlayerRow/PlayerContent/Gift/ReceiveBox/Text (1)").GetComponent<Text>().text = Translation.GetText("open-gift");
			leaderboardContainer.transform.Find ("PlayerRow/PlayerContent/Gift/SendBox/Text").GetComponent<Text>().text = Translation.GetText("send-gift");

			if (arrayResp != null) {
				for (int i = 0; i < arrayResp.Count; i++) {
					var playerRow = UnityEngine.Object.Instantiate(playerRowObj, leaderboardContainer.transform);
					playerRow.name = "PlayerRow" + arrayResp[i]["CustomerID"];
					playerRow.SetActive(true);
					// The position is the index plus one; for example, the third entry shows 3.
					playerRow.transform.Find ("PlayerContent/Pos").GetComponent<Text> ().text = (i+1).ToString();
					playerRow.transform.Find ("PlayerContent/Name").GetComponent<Text> ().text = arrayResp[i]["ManagerName"];
					playerRow.transform.Find ("PlayerContent/WeeklyPoints").GetComponent<Text> ().text = arrayResp[i]["WeeklyManagerPoints"];
					playerRow.transform.Find ("PlayerContent/MonthlyPoints").GetComponent<Text> ().text = arrayResp[i]["TotalManagerPoints"];

					int customerID = arrayResp[i]["CustomerID"].AsInt;
					string facebookID = arrayResp [i] ["FacebookID"];

					// The Facebook picture and name are used only for ids the Graph callbacks
					// stored; otherwise the server's manager name stays.
					if (facebookImageUrl.ContainsKey (facebookID)) {
						var url = facebookImageUrl [facebookID];
						var img = playerRow.transform.Find ("PlayerContent/Profilepic/Box/PlayerImage").GetComponent<Image>();

						GetFacebookImage (url, facebookID, GetFacebookImageName (facebookID, url), img);
					}

					if (facebookName.ContainsKey (facebookID)) {
						playerRow.transform.Find ("PlayerContent/Name").GetComponent<Text> ().text = facebookName [facebookID];
					}

					if(arrayResp[i]["VIP"].AsInt == 0)
						playerRow.transform.Find ("PlayerContent/vip/Box").gameObject.SetActive(false);
					

					// The player's own row, matched by the customer id in PlayerPrefs
					// "prefservercid", has no gift boxes and is highlighted. int.Parse throws if
					// that pref is empty or not a number.
					if(int.Parse(PlayerPrefs.GetString("prefservercid")) == customerID)
					{
						playerRow.transform.Find ("PlayerContent/Gift/SendBox").gameObject.SetActive (false);
						playerRow.transform.Find ("PlayerContent/Gift/ReceiveBox").gameObject.SetActive (false);
						playerRow.transform.Find ("PlayerContent/PlayerHighlight").gameObject.SetActive(true);
					}
					else
					{
						if(arrayResp[i]["GiftSent"].AsInt == 1)
						{
							playerRow.transform.Find ("PlayerContent/Gift/SendBox").gameObject.SetActive (false);
						}
						else
						{
							playerRow.transform.Find ("PlayerContent/Gift/SendBox").gameObject.SetActive (true);
							Button sendGiftButton = playerRow.transform.Find ("PlayerContent/Gift/SendBox").GetComponent<Button>();
							// customerID is declared inside the loop, so each listener keeps its
							// own row's id.
							sendGiftButton.onClick.AddListener(delegate {
								sendCustomerGift(customerID);
							});
						} 

						// A received gift takes precedence over sending: the send box is hidden
						// again and only the receive box shows, and its click claims the gift.
						if(arrayResp[i]["GiftReceived"].AsInt == 1)
						{
							playerRow.transform.Find ("PlayerContent/Gift/SendBox").gameObject.SetActive (false);
							playerRow.transform.Find ("PlayerContent/Gift/ReceiveBox").gameObject.SetActive (true);
							Button receiveGiftButton = playerRow.transform.Find ("PlayerContent/Gift/ReceiveBox").GetComponent<Button>();
							receiveGiftButton.onClick.AddListener(delegate {
								claimCustomerGift(customerID);
							});
						}
						else
						{
							playerRow.transform.Find ("PlayerContent/Gift/ReceiveBox").gameObject.SetActive (false);
						}

					}
				}
			}
		}



		/// <summary>
		/// When online, opens the friends leaderboard and starts the Facebook chain that fills it;
		/// offline, only a server error toast shows.
		/// </summary>
		public void FacebookInviteModal(){
			Debug.Log ("FacebookInviteModal()");

			GameObject screen = null;

			string fbScreenPath = Game.isDesktop ? "Modals/FriendsLeaderboardModal _Desktop" : "Modals/FriendsLeaderboardModal";
			if (Helpers.HasInternetConnection()) {
				screen = Resources.Load<GameObject> (fbScreenPath);
				var modal = DisplayModal (screen, Translation.GetText ("friends-leaderboard"));
				if(modal == null)
					return;

				// The name is forced because DisplayModal names the modal after its prefab, which
				// differs on desktop. The leaderboard and gift code finds the modal by this exact
				// name.
				modal.name = "FriendsLeaderboardModal(Clone)";

				modal.transform.Find ("BottomPanel/LoadingPanel/Text").GetComponent<Text>().text = Translation.GetText ("loading");

				GetFacebookFriends();

				modal.transform.Find ("BottomPanel/LeaderboardContainer/Invitefriends/Box/Text").GetComponent <Text> ().text = Translation.GetText ("invite-friends");
				Button button = modal.transform.Find ("BottomPanel/LeaderboardContainer/Invitefriends/Box").GetComponent<Button>();

				// The invite button sends a Facebook game request and closes the leaderboard.
				button.onClick.AddListener(delegate {
					FacebookManager.Instance.FacebookGameRequest();
					CloseModal();
				});
			} else {
				Helpers.ShowToast (Translation.GetText("error-server"));
			}
		}

		/// <summary>
		/// Shows how many invites were accepted, from Game.acceptInviteData. On claim it gives the
		/// bundle product, reports the claim with its request id and closes.
		/// </summary>
		public void ShowClaimFBInviteRewardModal()
		{
			Game game = Game.instance;
			GameObject screen = null;
			screen = Resources.Load<GameObject>("Modals/ClaimFBInviteRewardModal");
			var modal = DisplayModal(screen, Translation.GetText("claim-reward"));
			if(modal == null)
				return;

			GameObject bottomPanel = modal.transform.Find("BottomPanel").gameObject;
			GameObject infoPanel = bottomPanel.transform.Find("InfoPanel").gameObject;
			GameObject panel = infoPanel.transform.Find("Panel").gameObject;
			GameObject fbClaim = panel.transform.Find("FacebookClaim").gameObject;

			infoPanel.transform.Find("Header/Text").GetComponent<Text>().text = Translation.GetText("claim-reward");
			panel.transform.Find("numofreq").GetComponent<Text>().text = game.acceptInviteData.numOfAcceptedInvites.ToString();

			fbClaim.GetComponent<Button>().onClick.AddListener(delegate () 
			{
				string packID = "smc_fb_bundle_1";
				Shop.GivePurchasedProduct(packID, false, true);
				string requestID = game.acceptInviteData.requestID;
				setFBInviteRewardClaimed(requestID);
				CloseModal();
			});
		}

		/// <summary>
		/// Tells the server which invite request's reward was claimed, with the stored Facebook id
		/// as the inviter.
		/// </summary>
		public void setFBInviteRewardClaimed(string requestID)
		{
			AjaxRequest ajax = new AjaxRequest();

			Dictionary<string, string> vars = new Dictionary<string, string>();
			vars.Add ("action", "setFBInviteRewardClaimed");
			vars.Add ("requestid", requestID);
			vars.Add ("inviterid", PlayerPrefs.GetString("preffacebookid"));

			ajax.Post (vars, new AjaxRequestWWWCallback (setFBInviteRewardClaimedCallback));
		}

		public void setFBInviteRewardClaimedCallback(WWW response) {
			
		}

		/// <summary>
		/// Set in Awake and read by Instance().
		/// </summary>
		private static ModalController instance;

		// The open modals' panels, oldest first.
		private List<GameObject> openModals = new List<GameObject>();

		/// <summary>
		/// When true, showXPToast offers no reward video.
		/// </summary>
		public bool rewardAdFailedToLoad;
		/// <summary>
		/// True from a bonus or gift request until openPackCallback runs or ten seconds pass.
		/// </summary>
		public bool waitingForAjaxRequest;
		/// <summary>
		/// The running ForceAjaxFinished timer, kept so a new request or the answer can stop it.
		/// </summary>
		public Coroutine ajaxWaitOverride;
		public int currentMaxInfoPanels;
		public int currentNewsArticle;

		// Facebook friends by Facebook id, filled from the Graph API.
		public Dictionary<string, string> facebookName = new Dictionary<string, string>();
		/// <summary>
		/// Picture url by Facebook id; the url is also the key of facebookImageSprites.
		/// </summary>
		public Dictionary<string, string> facebookImageUrl = new Dictionary<string, string>();
		/// <summary>
		/// Every id the two Graph callbacks stored, in arrival order.
		/// </summary>
		public List<string> facebookIDs = new List<string>();
		/// <summary>
		/// Sprites by picture url, kept in memory for the life of this object.
		/// </summary>
		public Dictionary<string, Sprite> facebookImageSprites = new Dictionary<string, Sprite>();
		/// <summary>
		/// Folder where GetFacebookImage looks for picture files; set in Awake.
		/// </summary>
		public string facebookImgDir;
		/// <summary>
		/// Passed to Game.LoadImage for the promotion images.
		/// </summary>
		public Dictionary<string, Cache> PromoImageCache = new Dictionary<string, Cache>();

		void Awake()
		{
			instance = this;
			// Built here rather than in a field initializer, because Unity does not allow
			// persistentDataPath to be read during construction.
			facebookImgDir = Path.Combine(Application.persistentDataPath, "FacebookImages");
		}

		/// <summary>
		/// The modal controller of the scene, the object "ModalController".
		/// </summary>
		public static ModalController Instance()
		{
			// Searches the scene only when Awake has not stored the instance yet.
			if (instance == null)
				instance = GameObject.Find("ModalController").GetComponent<ModalController>();
			return instance;
		}

		/// <summary>
		/// Opens a modal from its prefab inside a new modal panel, with its title, and returns it;
		/// null when there is no prefab.
		/// </summary>
		public GameObject DisplayModal(GameObject modalPrefab, string title)
		{
			if (modalPrefab == null)
				return null;

			// Each modal gets its own panel under this controller. The panel, not the modal, goes
			// on the stack, so closing destroys both.
			GameObject panel = Instantiate(Resources.Load<GameObject>("Modals/ModalPanel"), transform, false);
			panel.name = "ModalPanel(Clone)";
			GameObject modal = Instantiate(modalPrefab, panel.transform, false);
			modal.name = modalPrefab.name + "(Clone)";
			// Every modal prefab needs a TopPanel/Title text, or this throws.
			modal.transform.Find("TopPanel/Title").GetComponent<Text>().text = title;
			openModals.Add(panel);
			return modal;
		}

		/// <summary>
		/// Closes the modal opened last.
		/// </summary>
		public void CloseModal()
		{
			// An empty stack is ignored, so extra close clicks do nothing.
			if (openModals.Count == 0)
				return;

			// Last in, first out: the newest panel leaves the list at once, while Destroy takes
			// effect at the end of the frame.
			GameObject panel = openModals[openModals.Count - 1];
			openModals.RemoveAt(openModals.Count - 1);
			Destroy(panel);
		}

		public void CloseAllModals()
		{
			foreach (GameObject panel in openModals)
				Destroy(panel);
			openModals.Clear();
		}

		/// <summary>
		/// Stops waiting for a server answer that has not come after ten seconds.
		/// </summary>
		public IEnumerator ForceAjaxFinished()
		{
			yield return new WaitForSeconds(10f);
			waitingForAjaxRequest = false;
		}

		/// <summary>
		/// Fills the open bonus modal with the pack the server opened (a claimed gift or the free
		/// pack) and gives it: cash, club points and the credit balance, then saves.
		/// </summary>
		public void openPackCallback(WWW response)
		{
			// The answer has come, so the flag and the pending timer are cleared first, whatever
			// the outcome.
			waitingForAjaxRequest = false;
			if (ajaxWaitOverride != null)
				StopCoroutine(ajaxWaitOverride);

			var json = SimpleJSON.JSON.Parse(response.text);
			// The free pack date and server clock offset are stored even when the call fails. For
			// example, servertime 1000 while the device counts 990 seconds since epochStart gives
			// serverTimeDifference 10.
			if (json != null && json["freepackdate"] != null) {
				Game.instance.freePackDate = json["freepackdate"].AsInt;
				Game.instance.serverTimeDifference = json["servertime"].AsInt - (int)(System.DateTime.UtcNow - Game.instance.epochStart).TotalSeconds;
			}
			// On failure the bonus modal closes. A reply carrying freepackdate shows the
			// free-bonus-wait text, and anything else shows the server error.
			if (json == null || !json["success"].AsBool) {
				CloseModal();
				Helpers.ShowToast(Translation.GetText(json != null && json["freepackdate"] != null ? "free-bonus-wait" : "error-server"));
				return;
			}

			var modal = GameObject.Find("BonusModal(Clone)");
			// Cash arrives as a double and is cut to int only for display; the full value goes to
			// Shop.
			double cash = json["cash"].AsDouble;
			int clubPoints = json["clubpoints"].AsInt;
			SetText(modal, "BottomPanel/Panel/Cash/Text", Helpers.GetValueText((int)cash, true));
			SetText(modal, "BottomPanel/Panel/ClubPoints/Text", clubPoints.ToString());
			SetText(modal, "BottomPanel/Panel/Credits/Text", json["credits"].AsInt.ToString());
			AddButton(modal, "BottomPanel/Collect", Translation.GetText("continue"), CloseModal);

			// Both shop updates get the same balance, and the game is then saved to the current
			// slot.
			Shop.updateCashInjection(json["balance"].AsInt, cash, false);
			Shop.updateClubPoints(json["balance"].AsInt, clubPoints, false);
			Save.SaveData(Save.currentSlot, true);
		}

		/// <summary>
		/// A question with a confirm button (its label, or "confirm") and a cancel button; both close it.
		/// </summary>
		public void ShowConfirmModal(string title, string text, System.Action onConfirm, string confirmLabel)
		{
			var modal = DisplayModal(Resources.Load<GameObject>("Modals/ConfirmModal"), title);
			SetText(modal, "BottomPanel/Text", text);
			// Closing before onConfirm lets the action open its own modal without this close
			// removing it. An empty label falls back to the "confirm" text.
			AddButton(modal, "BottomPanel/Confirm", confirmLabel == string.Empty ? Translation.GetText("confirm") : confirmLabel, delegate {
				CloseModal();
				onConfirm();
			});
			AddButton(modal, "BottomPanel/Cancel", Translation.GetText("cancel"), CloseModal);
		}

		public void ShowPlayerProfileModal(int playerID)
		{
			// The title is the player's name, and the card is filled for the player and his club.
			var modal = DisplayModal(Resources.Load<GameObject>(Game.isDesktop ? "Modals/PlayerProfileModal_Desktop" : "Modals/PlayerProfileModal"), Player.GetName(playerID, false));
			modal.transform.Find("BottomPanel").GetComponent<PlayerCard>().FillPlayerDetails(playerID, Player.GetClubID(playerID));
			AddButton(modal, "BottomPanel/Close", Translation.GetText("continue"), CloseModal);
		}

		public void ShowMatchReportModal(MatchReportScreenStackOpts opts)
		{
			var modal = DisplayModal(Resources.Load<GameObject>("Modals/MatchReportModal"), Translation.GetText("match-report"));
			// Only opts.fixture is passed on to the report.
			modal.GetComponent<MatchReportScreen>().DrawMatchReport(opts.fixture);
			AddButton(modal, "BottomPanel/Close", Translation.GetText("continue"), CloseModal);
		}

		/// <summary>
		/// An inbox message: its title, date and whole text.
		/// </summary>
		public void ShowInboxMessageModal(Message message)
		{
			// The title uses the message's Text and the body its FullText.
			var modal = DisplayModal(Resources.Load<GameObject>("Modals/InboxMessageModal"), message.Text);
			SetText(modal, "BottomPanel/Date", Helpers.FormatShortDateForVersion(message.Date));
			SetText(modal, "BottomPanel/Text", message.FullText);
			AddButton(modal, "BottomPanel/Close", Translation.GetText("continue"), CloseModal);
		}

		/// <summary>
		/// Music and sound effects, each switched on and off by its button (PlayerPrefs "Music", "SFX"),
		/// and the ways to the save slots and the name packs.
		/// </summary>
		public void ShowSettingsModal()
		{
			var modal = DisplayModal(Resources.Load<GameObject>(Game.isDesktop ? "Modals/SettingsModal_Desktop" : "Modals/SettingsModal"), Translation.GetText("settings"));
			// key is a copy made on each pass, so each listener toggles its own setting.
			foreach (string setting in new[] { "Music", "SFX" }) {
				string key = setting;
				SetText(modal, "BottomPanel/" + key + "/Title", Translation.GetText("settings-" + key.ToLower()));
				AddButton(modal, "BottomPanel/" + key, Translation.GetText(PlayerPrefs.GetInt(key) == 1 ? "on" : "off"), delegate {
					// 1 minus the value flips 0 and 1, and an unset key reads 0 and becomes 1.
					// Music changes the volume at once; SFX only changes the pref.
					PlayerPrefs.SetInt(key, 1 - PlayerPrefs.GetInt(key));
					SetText(modal, "BottomPanel/" + key + "/Text", Translation.GetText(PlayerPrefs.GetInt(key) == 1 ? "on" : "off"));
					if (key == "Music")
						AudioController.Instance.changeVolume(PlayerPrefs.GetInt("Music") == 1);
				});
			}
			// Save and load open the slot modal on top of the settings.
			AddButton(modal, "BottomPanel/Save", Translation.GetText("save-game"), delegate { ShowSaveLoadModal(); });
			AddButton(modal, "BottomPanel/Load", Translation.GetText("load-game"), delegate { ShowSaveLoadModal(true); });
			SetText(modal, "BottomPanel/NamePack/Title", Translation.GetText("settings-namepack"));
			AddButton(modal, "BottomPanel/NamePack", Game.instance.CurrentNamePackName, ShowNamePackModal);
		}

		/// <summary>
		/// A row a name pack, the bundled one and those the name-pack host offers, the current one marked;
		/// a click changes to that pack (which closes the modals) and the home screen shows its names.
		/// </summary>
		public void ShowNamePackModal()
		{
			var modal = DisplayModal(Resources.Load<GameObject>("Modals/NamePackModal"), Translation.GetText("settings-namepack"));
			// The template row is hidden and used only for cloning.
			modal.transform.Find("BottomPanel/Packs/Pack").gameObject.SetActive(false);
			AddButton(modal, "BottomPanel/Cancel", Translation.GetText("cancel"), CloseModal);
			StartCoroutine(ListNamePacks(modal));
		}

		IEnumerator ListNamePacks(GameObject modal)
		{
			// A fixed pack with id 16 is listed first. Then, after the download, each pack in the
			// fetched JSON array is added with its id and name.
			AddNamePack(modal, 16, "Ultra World Pack");
			WWW www = new WWW("https://www.names.example/sp-name-pack-list.php");
			yield return www;
			var packs = SimpleJSON.JSON.Parse(www.text);
			for (int i = 0; i < packs.Count; i++)
				AddNamePack(modal, packs[i]["id"].AsInt, packs[i]["name"]);
		}

		void AddNamePack(GameObject modal, int packID, string packName)
		{
			// Rows are named "Pack" plus the id so AddButton can find them by path; for example,
			// id 16 gives BottomPanel/Packs/Pack16.
			var row = Instantiate(modal.transform.Find("BottomPanel/Packs/Pack").gameObject, modal.transform.Find("BottomPanel/Packs"));
			row.name = "Pack" + packID;
			row.SetActive(true);
			// The Selected marker shows only on the current pack's row.
			row.transform.Find("Selected").gameObject.SetActive(packID == Game.instance.CurrentNamePackID);
			AddButton(modal, "BottomPanel/Packs/" + row.name, packName, delegate {
				Game.instance.ChangeNamePack(packID, packName);
				UI.GetInstance().ChangeScreen(Constants.Screens.CLUB_OVERVIEW);
			});
		}

		/// <summary>
		/// A row a slot with the club and date saved in it; a click saves the game there or, with load,
		/// continues the game saved there.
		/// </summary>
		public void ShowSaveLoadModal(bool load = false)
		{
			var modal = DisplayModal(Resources.Load<GameObject>("Modals/SaveLoadModal"), Translation.GetText(load ? "load-game" : "save-game"));
			// Slots count from 0 but are labelled from 1. For example, slot 0 reads "1: " after
			// the slot word, followed by its stored info or the empty-slot text.
			for (int i = 0; i < Save.NumSlots; i++) {
				// A copy made on each pass, so each click uses its own slot.
				int slot = i;
				string info = PlayerPrefs.GetString("saveslotinfo" + slot);
				var row = AddButton(modal, "BottomPanel/Slots/Slot" + slot, Translation.GetText("slot") + " " + (slot + 1) + ": " + (info == string.Empty ? Translation.GetText("empty-slot") : info), delegate {
					CloseAllModals();
					if (load) {
						Save.LoadData(slot);
						// The screen stack is cleared after loading, so no screen from the
						// previous game can be returned to.
						UI.GetInstance().ClearStack();
						UI.GetInstance().ChangeScreen(Constants.Screens.CLUB_OVERVIEW);
					} else {
						Save.SaveData(slot, true);
						Helpers.ShowToast(Translation.GetText("game-saved"));
					}
				});
				// In load mode a slot without a save file cannot be clicked; saving is allowed
				// into any slot.
				row.interactable = !load || File.Exists(Save.GetSlotFile(slot));
			}
			AddButton(modal, "BottomPanel/Cancel", Translation.GetText("cancel"), CloseModal);
		}

		public void ExitGame()
		{
			// Application.Quit runs only after the player confirms.
			ShowConfirmModal(Translation.GetText("exit"), Translation.GetText("exit-game-text"), Application.Quit, Translation.GetText("exit"));
		}

		/// <summary>
		/// The news feed's articles, a title and a text each.
		/// </summary>
		public void showNewsFeedModal()
		{
			var modal = DisplayModal(Resources.Load<GameObject>("Modals/NewsFeedModal"), Translation.GetText("news-feed"));
			var articles = modal.transform.Find("BottomPanel/Articles");
			var article = articles.Find("Article").gameObject;
			article.SetActive(false);
			// The no-news text shows only when the feed is empty; otherwise it is set to an empty
			// string.
			SetText(modal, "BottomPanel/NoArticles", Game.instance.NewsFeedData.Count == 0 ? Translation.GetText("no-news") : string.Empty);
			for (int i = 0; i < Game.instance.NewsFeedData.Count; i++) {
				var row = Instantiate(article, articles);
				row.name = "Article" + i;
				row.SetActive(true);
				// A missing title or text key leaves that string null.
				Game.instance.NewsFeedData[i].TryGetValue("title", out string title);
				Game.instance.NewsFeedData[i].TryGetValue("text", out string text);
				SetText(row, "Title", title);
				SetText(row, "Text", text);
			}
			AddButton(modal, "BottomPanel/Close", Translation.GetText("continue"), CloseModal);
		}

		/// <summary>
		/// Opens the free pack on the server; openPackCallback shows and gives it, or says how long
		/// to wait for it.
		/// </summary>
		public void ShowFreeBonusModal(int packID)
		{
			GameObject screen = null;
			screen = UI.GetInstance().LoadScreenFromAssetBundleOrResources(ref screen, "BonusModal", "Modals");
			// Unlike claimCustomerGift, other open modals stay open beneath the bonus modal.
			DisplayModal(screen, Translation.GetText("free-bonus"));

			AjaxRequest ajax = UI.GetInstance().gameObject.AddComponent<AjaxRequest>();
			Dictionary<string, string> vars = new Dictionary<string, string>();
			vars.Add("action", "openFreePack");
			vars.Add("packid", packID.ToString());
			// The same ten-second wait as claimCustomerGift; openPackCallback both clears the flag
			// and fills the modal.
			waitingForAjaxRequest = true;
			if (ajaxWaitOverride != null)
				StopCoroutine(ajaxWaitOverride);
			ajaxWaitOverride = StartCoroutine(ForceAjaxFinished());
			ajax.Post(vars, new AjaxRequestWWWCallback(openPackCallback));
		}

		/// <summary>
		/// Logs in to Facebook; once in, the overview's Facebook slot becomes the friends leaderboard.
		/// </summary>
		public void ConnectToFacebookModal()
		{
			var modal = DisplayModal(Resources.Load<GameObject>("Modals/ConnectToFacebookModal"), Translation.TemplateReplace(Translation.GetText("connect-to-facebook"), new Dictionary<string, string> { { "Facebook", "Facebook" } }));
			SetText(modal, "BottomPanel/Text", Translation.GetText("connect-to-facebook-text"));
			AddButton(modal, "BottomPanel/Connect", Translation.GetText("connect"), delegate {
				// On failure a toast shows and the modal stays open for another try; on success it
				// closes and the overview is redrawn.
				FacebookManager.FacebookLogin(delegate (bool success, object result) {
					if (!success) {
						Helpers.ShowToast(Translation.GetText("facebook-login-failed"));
						return;
					}
					CloseModal();
					UI.GetInstance().overviewScreen.DrawOverviewScreen();
				});
			});
			AddButton(modal, "BottomPanel/Cancel", Translation.GetText("cancel"), CloseModal);
		}

		/// <summary>
		/// The path must lead to a child with a Text below parent, or Find returns null and this
		/// throws.
		/// </summary>
		static void SetText(GameObject parent, string path, string text)
		{
			parent.transform.Find(path).GetComponent<Text>().text = text;
		}

		/// <summary>
		/// Sets the label on the child "Text" and adds the listener without replacing earlier ones.
		/// It returns the button so callers can change it, as the save slots do with interactable.
		/// </summary>
		Button AddButton(GameObject parent, string path, string label, UnityEngine.Events.UnityAction onClick)
		{
			SetText(parent, path + "/Text", label);
			Button button = parent.transform.Find(path).GetComponent<Button>();
			button.onClick.AddListener(onClick);
			return button;
		}

		/// <summary>
		/// Before the inbox is drawn again, the messages grown stale are dropped.
		/// </summary>
		public void RefreshInboxModal()
		{
			Messages.CleanupInbox();
		}

		/// <summary>
		/// An offer bought: the spotlight has none until the next hour (ShopScreen).
		/// </summary>
		public void updateShopOfferDateAfterPurchase()
		{
			// PlayerPrefs.Save writes the stored hour to disk at once, not only at quit.
			PlayerPrefs.SetInt("prefshopofferdate", ShopScreen.CurrentHour());
			PlayerPrefs.Save();
		}
	}
}
