using System;
using System.Collections;
using System.Collections.Generic;
using CielaSpike;
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;

namespace cyberio {
    public partial class Game : MonoBehaviour {

        /// <summary>
        /// URLs under the club, league or cup logo paths get the club fallback, and anything else
        /// gets the player one. The image is always left enabled.
        /// </summary>
        public void LoadDefaultImage(string imageUrl, Image imageToChange) {
            if (imageUrl.Contains("https://images.example/images/logos/clubs/") 
                || imageUrl.Contains("https://images.example/images/logos/leagues/")
                || imageUrl.Contains("https://images.example/images/logos/cups/")) {
                imageToChange.sprite = ImageController.MissingClubImage;
            }
            else {
                imageToChange.sprite = ImageController.MissingPlayerImage;
            }
            imageToChange.enabled = true;
        }

        /// <summary>
        /// imageInfo maps URL to cache name. Every download starts at once and the loop then waits
        /// on each in turn, so the total wait is about that of the slowest request. Sprites are
        /// merged into the cache only after all have finished.
        /// </summary>
        public IEnumerator GetClubImages(Dictionary<string, string> imageInfo,
            Dictionary<string, Cache> clubImageCache, string saveFileName) {
            // StartCoroutine and WWW have to run on Unity's main thread.
            yield return Ninja.JumpToUnity;
            var spritesToCache = new Dictionary<string, Sprite>();
            var imageRequests = new List<Coroutine>();
            foreach (var kvp in imageInfo) {
                imageRequests.Add(StartCoroutine(FireOffImageRequest(kvp, clubImageCache, spritesToCache)));
            }

            for (var x = 0; x < imageRequests.Count; x++) {
                yield return imageRequests[x];
            }
            foreach (var kvp in spritesToCache) {
                // An existing entry is replaced only when forceClubImageUpdate is set.
                if (!clubImageCache.ContainsKey(kvp.Key)) {
                    Cache.AddImageToCache(kvp.Key, DateTime.Now, kvp.Value, clubImageCache);
                }
                else if(forceClubImageUpdate){
                    clubImageCache.Remove(kvp.Key);
                    Cache.AddImageToCache(kvp.Key, DateTime.Now, kvp.Value, clubImageCache);
                }
            }
        }

        private IEnumerator FireOffImageRequest(KeyValuePair<string, string> kvp,
            Dictionary<string, Cache> clubImageCache, Dictionary<string, Sprite> spritesToCache) {
            // The cache is keyed by name (kvp.Value), while the download uses the URL (kvp.Key).
            bool imageIsCached = clubImageCache.ContainsKey(kvp.Value);
            if (!imageIsCached || forceClubImageUpdate) {
                var www = new WWW(kvp.Key) {
                    threadPriority = ThreadPriority.High
                };

                yield return www;
                if (Helpers.WebRequestSuccessful(www)) {
                    var texture = www.texture;
                    // Each cache name must appear once in imageInfo, because Add throws on a
                    // second sprite for the same name. A failed request adds nothing, so that name
                    // stays uncached.
                    spritesToCache.Add(kvp.Value,
                        Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f)));
                }
            }
        }
        
        public IEnumerator LoadImage(string imageUrl, string imageName, Image imageToChange,
            Dictionary<string, Cache> imageCache, string saveFileName, string imageType) {
            // GIFs are never downloaded and always get the fallback. The fallback is picked from
            // imageType, not from the URL.
            if (imageUrl.EndsWith(".gif")) {
                LoadDefaultImage(imageType, imageToChange);
            }
            else if (imageName != null) {
                bool imageIsCached = imageCache.ContainsKey(imageName);
                // An entry older than one day is fetched again, e.g. one stored 25 hours ago has
                // TotalDays of about 1.04.
                bool refreshCache = imageIsCached &&
                                    (DateTime.Now - imageCache[imageName].dateStored).TotalDays > 1;
                if (imageIsCached && !refreshCache) {
                    imageToChange.sprite = imageCache[imageName].sprite;
                }
                else {
                    // Hidden while downloading, so a stale or empty sprite is not shown.
                    imageToChange.enabled = false;
                    WWW www = new WWW(imageUrl);
                    yield return www;
                    // Unity's == is true for a destroyed Image, so if the screen closed during the
                    // download the coroutine stops here.
                    if (imageToChange == null) yield break;
                    if (Helpers.WebRequestSuccessful(www)) {
                        Texture2D tex;
                        // The 4x4 size is only a start value, since LoadImageIntoTexture resizes
                        // the texture to the downloaded image.
                        tex = new Texture2D(4, 4, TextureFormat.ARGB32, false);
                        www.LoadImageIntoTexture(tex);
                        imageToChange.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                        imageToChange.enabled = true;
                        if (refreshCache) {
                            Cache.UpdateImageCache(imageName, DateTime.Now, imageToChange.sprite, imageCache);
                        }
                        // After a refresh the key already exists, so this adds only first-time
                        // entries.
                        if (!imageCache.ContainsKey(imageName)) {
                            Cache.AddImageToCache(imageName, DateTime.Now, imageToChange.sprite, imageCache);
                        }
                        saveImages = true;
                    }
                    else {
                        // On failure any stale cache entry is left as is.
                        LoadDefaultImage(imageType, imageToChange);
                    }
                }
            }
            else {
                LoadDefaultImage(imageType, imageToChange);
            }
        }

        /// <summary>
        /// Requests are handled one at a time, with a frame boundary between them. A destroyed
        /// Image ends the whole remaining list, not just its own entry.
        /// </summary>
        public IEnumerator GetLeagueTableImages(List<LeagueTablesScreen.LeagueImageRequest> imageRequests,
            Dictionary<string, Cache> imageCache, string saveFileName) {
            for (var x = 0; x < imageRequests.Count; x++) {
                var imageName = imageRequests[x].filename;
                var imageUrl = imageRequests[x].fileURL;
                var imageToChange = imageRequests[x].image;
                if (imageUrl.EndsWith(".gif")) {
                    // The league prefix always selects the club fallback sprite.
                    LoadDefaultImage("https://images.example/images/logos/leagues/", imageToChange);
                }
                else {
                    bool imageIsCached = imageCache.ContainsKey(imageName);
                    bool refreshCache = imageIsCached &&
                                        (DateTime.Now - imageCache[imageName].dateStored).TotalDays > 1;
                    if (imageIsCached && !refreshCache) {
                        imageToChange.sprite = imageCache[imageName].sprite;
                    }
                    else {
                        imageToChange.enabled = false;
                        WWW www = new WWW(imageUrl);
                        yield return www;
                        if (imageToChange == null) yield break;
                        if (Helpers.WebRequestSuccessful(www)) {
                            var texture = www.texture;
                            imageToChange.sprite = Sprite.Create(texture,
                                new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                            imageToChange.enabled = true;
                            if (refreshCache) {
                                Cache.UpdateImageCache(imageName, DateTime.Now, imageToChange.sprite, imageCache);
                            }

                            if (!imageCache.ContainsKey(imageName)) {
                                Cache.AddImageToCache(imageName, DateTime.Now, imageToChange.sprite, imageCache);
                            }
                        }
                        else {
                            LoadDefaultImage("https://images.example/images/logos/leagues/", imageToChange);
                        }
                    }
                }

                yield return new WaitForEndOfFrame();
            }
        }
        public void LoadStadiumsFromNamePack() {
            TextAsset _managerCSV = Resources.Load("NamePack-2019-02") as TextAsset;
            string _managerlist = _managerCSV.ToString();
            string[] _managers = _managerlist.Split('\u0001');

            if (_managers.Length > 12) {
                // Section 12 holds stadiums, and its IDs map through g_StadiumDataIDLookup to
                // g_StadiumData keys.
                string[] _stadiums = _managers[12].Split('\u0002');

                for (int i = 0; i < _stadiums.Length; i++) {
                    string[] detail = _stadiums[i].Split('\u0003');
                    if (g_StadiumDataIDLookup.ContainsKey(int.Parse(detail[0]))) {
                        int id = g_StadiumDataIDLookup[int.Parse(detail[0])];
                        if (g_StadiumData.ContainsKey(id)) {
                            g_StadiumData[id].LoadNamePack(detail);
                        }
                    }
                }
            }
        }
        public void LoadNamePackFromResources()
        {
            CurrentNamePackID = 16;
            CurrentNamePackName = "Ultra World Pack";
            TextAsset _playerCSV = Resources.Load("NamePack-2019-02") as TextAsset;
            string _playerlist = _playerCSV.ToString();
            ProcessNamePackData(_playerlist);
        }
        public void ProcessNamePackData(string data)
        {
            string[] datasections = data.Split('\u0001');
            
            if (datasections.Length < 2)
            {
                LogConsole("ERROR - Did not get enough sections of data");
            }
            else
            {
                LogConsole("Got " + datasections.Length + " name pack data sections");
                if (datasections.Length > 8)
                {
                    // The image base URLs are set before any names, so they are in place when
                    // entities load their records.
                    NamePackPlayerImageURL = datasections[8];
                }
                if (datasections.Length > 9)
                {
                    NamePackClubImageURL = datasections[9];
                }
                if (datasections.Length > 10) {
                    NamePackLeagueImageURL = datasections[10];
                }
                if (datasections.Length > 11) {
                    NamePackCupImageURL = datasections[11];
                }
                string[] _playerdata = datasections[0].Split('\u0002');
                
                // A section that splits into a single record, such as an empty one, means the pack
                // has no players, so every player is reset to "Player <id>" with no photo.
                if (_playerdata.Length > 1) {
                    for (int i = 0; i < _playerdata.Length; i++)
                    {
                        string[] detail = _playerdata[i].Split('\u0003');

                        // Field 0 is the pack's own ID. It goes through the lookup to reach the
                        // g_PlayerData key. IDs with no match are skipped, and a non-numeric ID
                        // makes int.Parse throw.
                        if (g_playerDataIDLookup.ContainsKey(int.Parse(detail[0]))) {
                            int id = g_playerDataIDLookup[int.Parse(detail[0])];
                            if (g_PlayerData.ContainsKey(id))
                            {
                                g_PlayerData[id].LoadNamePack(detail);
                            }
                        }
                    }
                }
                else {
                    foreach(int playerData in g_PlayerData.Keys) {
                        g_PlayerData[playerData].Forename = "Player";
                        g_PlayerData[playerData].Surname = g_PlayerData[playerData].PlayerDataID.ToString();
                        g_PlayerData[playerData].PhotoFileName = null;
                    }
                }

                string[] _clubdata = datasections[1].Split('\u0002');
                
                if (_clubdata.Length > 1) {
                    for (int i = 0; i < _clubdata.Length; i++) {
                        string[] detail = _clubdata[i].Split('\u0003');
                        
                        if (g_ClubDataIDLookup.ContainsKey(short.Parse(detail[0]))) {
                            short id = g_ClubDataIDLookup[short.Parse(detail[0])];

                            if (g_ClubData.ContainsKey(id))
                            {
                                g_ClubData[id].LoadNamePack(detail);
                            }
                        }
                    }
                } else {
                    // Clubs fall back to "Club <id>" with no logo.
                    foreach (short club in g_ClubData.Keys)
                    {
                        g_ClubData[club].Name = "Club " + g_ClubData[club].ClubDataID.ToString();
                        g_ClubData[club].LogoFilename = null;
                    }
                }

                if (datasections.Length > 2) {
                    string[] _leaguedata =
                        datasections[2].Split('\u0002');

                    if (_leaguedata.Length > 1) {
                        for (int i = 0; i < _leaguedata.Length; i++) {
                            string[] detail = _leaguedata[i].Split('\u0003');
                            // Records with one field or fewer, such as a trailing empty record,
                            // are skipped. League IDs are used as g_LeagueData keys directly, with
                            // no lookup.
                            if (detail.Length <= 1) continue;
                            if (g_LeagueData.ContainsKey(int.Parse(detail[0])))
                            {
                                g_LeagueData[int.Parse(detail[0])].LoadNamePack(detail);
                            }
                        }
                    } else {
                        // Builds a generic name such as "<nationality> <league text> 2" from the
                        // association's country and the division.
                        foreach(KeyValuePair<int, LeagueData> kvp in g_LeagueData) {
                            string countryName = CountryData.GetNationality(kvp.Value.AssociationID);
                            int leagueKey = kvp.Key;
                            g_LeagueData[leagueKey].Name = countryName + " " + Translation.GetText("league") + " " + kvp.Value.Division;
                            g_LeagueData[leagueKey].PhotoFilename = string.Empty;
                        }
                    }
                }

                if (datasections.Length > 12) {
                    string[] _stadiumdata = datasections[12].Split('\u0002');
                    // Unlike the other sections, an empty stadium section leaves the current
                    // stadium names as they are.
                    if (_stadiumdata.Length > 1) {
                        for (int i = 0; i < _stadiumdata.Length; i++) {
                            string[] detail = _stadiumdata[i].Split('\u0003');
                            if (g_StadiumDataIDLookup.ContainsKey(int.Parse(detail[0]))) {
                                int id = g_StadiumDataIDLookup[int.Parse(detail[0])];
                                if (g_StadiumData.ContainsKey(id)) {
                                    g_StadiumData[id].LoadNamePack(detail);
                                }
                            }
                        }
                    }
                }

                if (datasections.Length > 3) {
                    string[] _cupdata = datasections[3].Split('\u0002');

                    if (_cupdata.Length > 1) {
                        for (int i = 0; i < _cupdata.Length; i++) {
                            string[] detail = _cupdata[i].Split('\u0003');

                            // byte.Parse throws for IDs above 255. The map gives the cup's key,
                            // its slot (rating) and its type. Domestic cups index
                            // g_CupData[key][slot], and continental ones parse the key as the
                            // g_continentalCompetitions key.
                            if (Constants.CUP_DATA_ID_MAP.ContainsKey(byte.Parse(detail[0]))) {
                                var cupData = Constants.CUP_DATA_ID_MAP[byte.Parse(detail[0])];
                                var cupKey = cupData.id;
                                var cupOffset = cupData.rating;

                                switch (cupData.typeId) {
                                    case CupTypeID.DomesticCup:
                                        g_CupData[cupKey][cupOffset].LoadNamePack(detail);
                                        break;
                                    case CupTypeID.ContinentalCup:
                                        int continentalCupKey = int.Parse(cupKey);
                                        g_continentalCompetitions[continentalCupKey].LoadNamePack(detail);
                                        break;
                                }
                            }
                        }
                    } else {
                        // Slot 0 of each country becomes its cup and every other slot its shield.
                        // Empty slots are skipped.
                        foreach(KeyValuePair<string, CupData[]> kvp in g_CupData) {
                            string countryName = CountryData.getCountryDataFromCode(kvp.Key).Nationality;
                            for (int i = 0; i < kvp.Value.Length; i++)
                            {
                                if (kvp.Value[i] != null)
                                {
                                    kvp.Value[i].Name = (i == 0 ? countryName + " " + Translation.GetText("cup") : countryName + " " + Translation.GetText("shield"));
                                    kvp.Value[i].LogoFilename = string.Empty;
                                }
                            }
                        }

                        foreach(KeyValuePair<int, ContinentalComp> kvp in g_continentalCompetitions) {
                            int cupKey = kvp.Key;
                            // Key 1 becomes the continental shield, and every other key a
                            // continental cup.
                            switch (cupKey)
                            {
                                case 1:
                                    kvp.Value.name = Translation.GetText("continental") + " " + Translation.GetText("shield");
                                    break;
                                default:
                                    kvp.Value.name = Translation.GetText("continental") + " " + Translation.GetText("cup");
                                    break;
                            }
                            g_continentalCompetitions[cupKey].LogoFilename = string.Empty;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resets every entity to a generic name whatever pack was loaded. Unlike the empty-section
        /// path, photo and logo names become empty strings rather than null.
        /// </summary>
        public void UnloadDataPack() {
            foreach(int playerData in g_PlayerData.Keys) {
                g_PlayerData[playerData].Forename = "Player";
                g_PlayerData[playerData].Surname = g_PlayerData[playerData].PlayerDataID.ToString();
                g_PlayerData[playerData].PhotoFileName = string.Empty;
            }
            foreach(short club in g_ClubData.Keys) {
                g_ClubData[club].Name = "Club " + g_ClubData[club].ClubDataID.ToString();
                g_ClubData[club].LogoFilename = string.Empty;
            }
            foreach(int league in g_LeagueData.Keys) {
                g_LeagueData[league].Name = "League " + league;
                g_LeagueData[league].PhotoFilename = string.Empty;
            }
            foreach(KeyValuePair<string, CupData[]> kvp in g_CupData) {
                string countryName = CountryData.getCountryDataFromCode(kvp.Key).Nationality;
                for (int i = 0; i < kvp.Value.Length; i++)
                {
                    if (kvp.Value[i] != null)
                    {
                        kvp.Value[i].Name = Translation.GetText("cup") + " " + i;
                        kvp.Value[i].LogoFilename = string.Empty;
                    }
                }
            }
            // Continental competitions are numbered from 1 in dictionary enumeration order.
            int continentalCupId = 1;
            foreach (KeyValuePair<int, ContinentalComp> kvp in g_continentalCompetitions) {
                kvp.Value.name = Translation.GetText("continental") + " " + continentalCupId;
                kvp.Value.LogoFilename = string.Empty;
                continentalCupId++;
            }
            CurrentNamePackName = Translation.GetText("no-data-pack");
            // -1 marks that no pack is loaded.
            CurrentNamePackID = -1;
        }
        
        public void ChangeNamePack(int packID, string packName)
        {
            SendDatapackChangedFlagToDB(packID);
            // Depends on PlayerPrefs flags that SendDatapackChangedFlagToDB writes.
            var previousSelectionWasDefaultL1Pack = (CustomerCountryCode == "DE" || Application.identifier.Contains("com.jallevik.cyberio")) && (!PlayerPrefs.HasKey("hasdatapackchanged") || PlayerPrefs.GetInt("hasdatapackchanged") == 0);
            if (packID != CurrentNamePackID || previousSelectionWasDefaultL1Pack)
            {
                // An empty packName keeps the stored name.
                if(packName != string.Empty)
                {
                    PlayerPrefs.SetString("namepackname", packName);
                }
                // Pack 16 ships with the app. DE customers still download it, and everyone else
                // reads the bundled copy.
                if (packID == 16)
                {
                    if (CustomerCountryCode == "DE")
                    {
                        LoadNamePackFromWeb(packID, packName);
                    }
                    else
                    {
                        LoadNamePackFromResources();
                    }
                }
                else {
                    LoadNamePackFromWeb(packID, packName);
                }

                PlayerPrefs.SetInt("hasdatapackchanged", 1);
                PlayerPrefs.SetInt("selectednamepackid", packID);
                AjaxRequest ajaxReq = gameObject.AddComponent<AjaxRequest>();
                Dictionary<string, string> x = new Dictionary<string, string>();
                x.Add("action", "setdatapack");
                x.Add("custid", PlayerPrefs.GetString("prefservercid"));
                x.Add("datapackid", packID.ToString());
                DatabaseNamePackID = packID;
                ajaxReq.Post(x, www => {});
            }
            
            // Modals close whether or not the pack changed.
            ModalController.Instance().CloseAllModals();

        }

        /// <summary>
        /// Stores the chosen pack locally and reports it to the server. The response is ignored.
        /// </summary>
        public void SendDatapackChangedFlagToDB(int packID) {
            PlayerPrefs.SetInt("hasdatapackchanged", 1);
            PlayerPrefs.SetInt("selectednamepackid", packID);
            AjaxRequest ajaxReq = gameObject.AddComponent<AjaxRequest>();
            Dictionary<string, string> x = new Dictionary<string, string>();
            x.Add("action", "setdatapack");
            x.Add("custid", PlayerPrefs.GetString("prefservercid"));
            x.Add("datapackid", packID.ToString());
            instance.DatabaseNamePackID = packID;
            ajaxReq.Post(x, www => {});
        }

        public void LoadNamePackFromWeb(int packID, string packName)
        {
            string url = "https://www.names.example/sp-name-pack-download.php?packid=" + packID;
            WWW www = new WWW(url);
            instance.StartCoroutine(GetNamePackUrlJson(www, packID, packName));
        }

        private IEnumerator GetNamePackUrlJson(WWW response, int packID, string packName)
        {
            yield return response;
            string packFilenameJSON = response.text;
            JSONNode parsedJson = JSON.Parse(packFilenameJSON);
            string packFilename = ((string)parsedJson["filename"]).Replace("//", "https://");
            Debug.Log("Download name pack from: " + packFilename);
            WWW www = new WWW(packFilename);
            instance.StartCoroutine(GetNamePackDataFromURL(www, packID, packName));
        }

        private IEnumerator GetNamePackDataFromURL(WWW response, int packID, string packName)
        {
            yield return response;
            // The pack is decoded as UTF-8 before splitting.
            var nameData = System.Text.Encoding.UTF8.GetString(response.bytes);
            ProcessNamePackData(nameData);
            // CurrentNamePackID only changes once the download has been processed, so until then
            // it still names the previous pack.
            CurrentNamePackID = packID;
            if(packName != string.Empty)
            {
                CurrentNamePackName = packName;
            }
        }

        /// <summary>
        /// Assigns new empty collections rather than clearing the old ones, and resets the club
        /// index and next player ID counters to 0.
        /// </summary>
        private void ClearStaticData()
        {
            g_continental_seasonlog = new List<ContinentalSeasonLogDictionary>();
            g_CupData = new Dictionary<string, CupData[]>();
            g_LeagueData = new Dictionary<int, LeagueData>();

            g_ClubDataLastClubIndex = 0;
            g_ClubData = new Dictionary<short, Club>();
            g_ClubDataIDLookup = new Dictionary<short, short>();
            g_clubdata_transferlist = new Dictionary<int, ListInt>();

            g_StadiumData = new Dictionary<int, StadiumData>();
            g_StadiumDataIDLookup = new Dictionary<int, int>();

            g_ManagerData = new Dictionary<int, ManagerData>();

            g_PlayerData = new Dictionary<int, PlayerData>();
            g_playerDataIDLookup = new Dictionary<int, int>();

            g_PlayerData_NextPlayerID = 0;

            g_ClubPlayer = new Dictionary<short, ClubPlayer>();
            g_playerclub = new Dictionary<int, short>();
        }
    }
}
