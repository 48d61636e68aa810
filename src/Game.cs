/*
 * Holds one running game as a single persistent object, with its static data tables, game state,
 * name packs, cached images and match helpers. At start-up, Awake makes the first instance the one
 * kept across scenes. Start then loads the tables from the bundled GameData text and applies a
 * name pack, which comes either from the bundled resource or from two chained web requests. It
 * then starts a new game, hands over to the UI and registers a new customer with the server. Name
 * packs are split into sections, records and fields, and each record's first field is a data id
 * that lookup tables turn into an in-game key. The image coroutines fetch sprites over WWW and
 * keep them in Cache dictionaries that refresh after a day, and the match helpers build the
 * engine's fixture view, pick a man of the match and play a fixture without a screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CielaSpike;
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;
using Enums;

namespace cyberio {
    public partial class Game : MonoBehaviour {

        /// <summary>
        /// Chooses the placeholder by a substring test on the URL: one of the three club, league or
        /// cup logo path prefixes gives the club placeholder, and any other text, a player photo
        /// URL included, gives the player placeholder.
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
            // The loaders hide the image while a download runs, so this is what shows it again
            // when a download fails or is skipped.
            imageToChange.enabled = true;
        }

        /// <summary>
        /// imageInfo maps a download URL (key) to the cache name it is stored under (value). All
        /// downloads are started together, the routine waits for each one, and only then are the
        /// collected sprites merged into clubImageCache.
        /// </summary>
        public IEnumerator GetClubImages(Dictionary<string, string> imageInfo,
            Dictionary<string, Cache> clubImageCache, string saveFileName) {
            // Returns execution to Unity's main thread, where StartCoroutine and sprite creation
            // must run.
            yield return Ninja.JumpToUnity;
            // Shared by every request coroutine. Because coroutines run on the main thread, their
            // Adds never overlap, and the cache itself is touched only after all requests are
            // done.
            var spritesToCache = new Dictionary<string, Sprite>();
            var imageRequests = new List<Coroutine>();
            foreach (var kvp in imageInfo) {
                imageRequests.Add(StartCoroutine(FireOffImageRequest(kvp, clubImageCache, spritesToCache)));
            }

            // Every request is already running, so waiting on them in list order takes about as
            // long as the slowest request, not the sum of them all.
            for (var x = 0; x < imageRequests.Count; x++) {
                yield return imageRequests[x];
            }
            // A name not yet cached is added. A name already cached is replaced only when
            // forceClubImageUpdate is set, and the fresh entry takes the current time as its
            // stored date.
            foreach (var kvp in spritesToCache) {
                if (!clubImageCache.ContainsKey(kvp.Key)) {
                    Cache.AddImageToCache(kvp.Key, DateTime.Now, kvp.Value, clubImageCache);
                }
                else if(forceClubImageUpdate){
                    clubImageCache.Remove(kvp.Key);
                    Cache.AddImageToCache(kvp.Key, DateTime.Now, kvp.Value, clubImageCache);
                }
            }
        }

        /// <summary>
        /// Downloads kvp.Key only when the cache name kvp.Value is missing or forceClubImageUpdate
        /// is set. On success the sprite goes into spritesToCache under that name. The values of
        /// imageInfo must be distinct, because a second successful download for the same name would
        /// make Dictionary.Add throw.
        /// </summary>
        private IEnumerator FireOffImageRequest(KeyValuePair<string, string> kvp,
            Dictionary<string, Cache> clubImageCache, Dictionary<string, Sprite> spritesToCache) {
            bool imageIsCached = clubImageCache.ContainsKey(kvp.Value);
            if (!imageIsCached || forceClubImageUpdate) {
                var www = new WWW(kvp.Key) {
                    threadPriority = ThreadPriority.High
                };

                // Suspends this coroutine until the download finishes, whether it succeeds or
                // fails.
                yield return www;
                if (Helpers.WebRequestSuccessful(www)) {
                    var texture = www.texture;
                    // The sprite covers the whole texture and its pivot is at the centre (0.5,
                    // 0.5).
                    spritesToCache.Add(kvp.Value,
                        Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f)));
                }
            }
        }
        
        /// <summary>
        /// Shows the image named imageName on imageToChange, either from imageCache or by
        /// downloading imageUrl. A cache entry more than one day old is downloaded again: for
        /// example, one stored 30 hours ago is 1.25 days old, which is more than 1, so it is
        /// refreshed. A null name, a failed download or a .gif URL gives the placeholder chosen
        /// from imageType.
        /// </summary>
        public IEnumerator LoadImage(string imageUrl, string imageName, Image imageToChange,
            Dictionary<string, Cache> imageCache, string saveFileName, string imageType) {
            // Unity's WWW textures decode only JPG and PNG data, so a GIF URL goes straight to the
            // placeholder.
            if (imageUrl.EndsWith(".gif")) {
                LoadDefaultImage(imageType, imageToChange);
            }
            else if (imageName != null) {
                bool imageIsCached = imageCache.ContainsKey(imageName);
                bool refreshCache = imageIsCached &&
                                    (DateTime.Now - imageCache[imageName].dateStored).TotalDays > 1;
                // A fresh cache hit assigns the sprite with no download and leaves the image's
                // enabled state unchanged.
                if (imageIsCached && !refreshCache) {
                    imageToChange.sprite = imageCache[imageName].sprite;
                }
                else {
                    // Hidden during the download so the old sprite isn't shown in the meantime.
                    // Both the success path and the placeholder path enable it again.
                    imageToChange.enabled = false;
                    WWW www = new WWW(imageUrl);
                    yield return www;
                    // The screen may have closed while the download ran. Unity's == reports a
                    // destroyed Image as null, so the routine stops before it touches the image or
                    // the cache.
                    if (imageToChange == null) yield break;
                    if (Helpers.WebRequestSuccessful(www)) {
                        Texture2D tex;
                        // The 4x4 size is only a starting size, since LoadImageIntoTexture resizes
                        // the texture to the downloaded image. The texture has no mipmaps.
                        tex = new Texture2D(4, 4, TextureFormat.ARGB32, false);
                        www.LoadImageIntoTexture(tex);
                        imageToChange.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                        imageToChange.enabled = true;
                        // After a refresh the key is still present, so only one of these two
                        // branches writes the cache on any download.
                        if (refreshCache) {
                            Cache.UpdateImageCache(imageName, DateTime.Now, imageToChange.sprite, imageCache);
                        }
                        if (!imageCache.ContainsKey(imageName)) {
                            Cache.AddImageToCache(imageName, DateTime.Now, imageToChange.sprite, imageCache);
                        }
                        // Marks that the image caches have gained a downloaded sprite.
                        saveImages = true;
                    }
                    else {
                        LoadDefaultImage(imageType, imageToChange);
                    }
                }
            }
            else {
                LoadDefaultImage(imageType, imageToChange);
            }
        }

        /// <summary>
        /// Works through the league table's logos one at a time, with the same one-day cache rule
        /// as LoadImage and the league placeholder. After every request, even a cache hit, it waits
        /// for the end of the frame, so n logos take at least n frames.
        /// </summary>
        public IEnumerator GetLeagueTableImages(List<LeagueTablesScreen.LeagueImageRequest> imageRequests,
            Dictionary<string, Cache> imageCache, string saveFileName) {
            for (var x = 0; x < imageRequests.Count; x++) {
                var imageName = imageRequests[x].filename;
                var imageUrl = imageRequests[x].fileURL;
                var imageToChange = imageRequests[x].image;
                // A GIF URL gets the league placeholder, for the same decoding reason as in
                // LoadImage.
                if (imageUrl.EndsWith(".gif")) {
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
                        // A destroyed image ends the whole loop, so none of the remaining requests
                        // are processed.
                        if (imageToChange == null) yield break;
                        if (Helpers.WebRequestSuccessful(www)) {
                            // Uses the texture that WWW decodes itself, whereas LoadImage loads
                            // the data into a texture it has created.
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

                // Spreads the work over frames, so a long table doesn't assign every sprite in a
                // single frame.
                yield return new WaitForEndOfFrame();
            }
        }
        /// <summary>
        /// Applies only the stadium section, section 12, of the bundled pack, and only when the
        /// pack has more than 12 sections. Each record's first field must parse as an int, and
        /// int.Parse throws on anything else, an empty record included.
        /// </summary>
        public void LoadStadiumsFromNamePack() {
            TextAsset _namePackCSV = Resources.Load("NamePack-2019-02") as TextAsset;
            string[] datasections = _namePackCSV.ToString().Split('\u0001');

            if (datasections.Length > 12) {
                string[] _stadiums = datasections[12].Split('\u0002');

                for (int i = 0; i < _stadiums.Length; i++) {
                    string[] detail = _stadiums[i].Split('\u0003');
                    // detail[0] is a stadium's data id from GameData. The lookup turns it into the
                    // key of g_StadiumData: for example, if the third STADIUM line had data id
                    // 907, then 907 maps to key 3.
                    if (g_StadiumDataIDLookup.ContainsKey(int.Parse(detail[0]))) {
                        int id = g_StadiumDataIDLookup[int.Parse(detail[0])];
                        if (g_StadiumData.ContainsKey(id)) {
                            g_StadiumData[id].LoadNamePack(detail);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Marks the bundled pack as current with id 16, the id ChangeNamePack treats as this
        /// bundled pack, and then applies the bundled pack's text.
        /// </summary>
        public void LoadNamePackFromResources()
        {
            CurrentNamePackID = 16;
            CurrentNamePackName = "Ultra World Pack";
            TextAsset _namePackCSV = Resources.Load("NamePack-2019-02") as TextAsset;
            ProcessNamePackData(_namePackCSV.ToString());
        }
        /// <summary>
        /// Applies a name pack text. Section 0 holds players, 1 clubs, 2 leagues, 3 cups, 8 to 11
        /// the image base URLs and 12 stadiums. A section with only one record counts as empty and
        /// gives generic names instead, so an empty club section "" still splits into one element
        /// and renames every club "Club &lt;data id&gt;".
        /// </summary>
        public void ProcessNamePackData(string data)
        {
            string[] datasections = data.Split('\u0001');
            
            // With fewer than two sections the text is only logged, and every name stays as it
            // was.
            if (datasections.Length < 2)
            {
                LogConsole("ERROR - Did not get enough sections of data");
            }
            else
            {
                LogConsole("Got " + datasections.Length + " name pack data sections");
                // Each image URL is replaced only when its section exists, so a shorter pack keeps
                // the URLs the previous one set.
                if (datasections.Length > 8)
                {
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
                // Sections 0 and 1 are read without a length check; the check above guarantees
                // that both exist.
                string[] _playerdata = datasections[0].Split('\u0002');
                
                if (_playerdata.Length > 1) {
                    for (int i = 0; i < _playerdata.Length; i++)
                    {
                        string[] detail = _playerdata[i].Split('\u0003');

                        // A record whose data id isn't in the lookup is skipped. int.Parse throws
                        // if the first field isn't a number.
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
                    // The generic name is "Player" followed by the data id, with no photo. Only
                    // fields of the PlayerData objects change and the dictionary itself is left
                    // alone, so enumerating its keys stays valid.
                    foreach(int playerid in g_PlayerData.Keys) {
                        g_PlayerData[playerid].Forename = "Player";
                        g_PlayerData[playerid].Surname = g_PlayerData[playerid].PlayerDataID.ToString();
                        g_PlayerData[playerid].PhotoFileName = null;
                    }
                }

                string[] _clubdata = datasections[1].Split('\u0002');
                
                if (_clubdata.Length > 1) {
                    for (int i = 0; i < _clubdata.Length; i++) {
                        string[] detail = _clubdata[i].Split('\u0003');
                        
                        // Club data ids are parsed as short, so an id outside -32768 to 32767
                        // throws.
                        if (g_ClubDataIDLookup.ContainsKey(short.Parse(detail[0]))) {
                            short id = g_ClubDataIDLookup[short.Parse(detail[0])];

                            if (g_ClubData.ContainsKey(id))
                            {
                                g_ClubData[id].LoadNamePack(detail);
                            }
                        }
                    }
                } else {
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
                            // A league record with no field separator is skipped. Leagues are
                            // keyed directly by data id, with no lookup table, unlike players,
                            // clubs and stadiums.
                            if (detail.Length <= 1) continue;
                            if (g_LeagueData.ContainsKey(int.Parse(detail[0])))
                            {
                                g_LeagueData[int.Parse(detail[0])].LoadNamePack(detail);
                            }
                        }
                    } else {
                        // The generic league name is the nationality, the translated word for
                        // league, and the division: division 2 becomes the nationality, "league"
                        // in the current language, then 2.
                        foreach(KeyValuePair<int, LeagueData> kvp in g_LeagueData) {
                            string countryName = CountryData.GetNationality(kvp.Value.AssociationID);
                            int leagueKey = kvp.Key;
                            g_LeagueData[leagueKey].Name = countryName + " " + Translation.GetText("league") + " " + kvp.Value.Division;
                            g_LeagueData[leagueKey].PhotoFilename = string.Empty;
                        }
                    }
                }

                // Applies the same stadium records as LoadStadiumsFromNamePack, but skips a
                // section with only one record. No generic stadium names are set.
                if (datasections.Length > 12) {
                    string[] _stadiumdata = datasections[12].Split('\u0002');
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

                // A missing cup section (three sections or fewer) leaves all cup names unchanged,
                // and no generic names are set either.
                if (datasections.Length > 3) {
                    string[] _cupdata = datasections[3].Split('\u0002');

                    if (_cupdata.Length > 1) {
                        for (int i = 0; i < _cupdata.Length; i++) {
                            string[] detail = _cupdata[i].Split('\u0003');

                            // A cup's data id is parsed as a byte, so an id above 255 throws.
                            // CUP_DATA_ID_MAP gives the competition type, a key and, in rating,
                            // the slot within a country's cup array.
                            if (Constants.CUP_DATA_ID_MAP.ContainsKey(byte.Parse(detail[0]))) {
                                var cupData = Constants.CUP_DATA_ID_MAP[byte.Parse(detail[0])];
                                var cupKey = cupData.id;
                                var cupOffset = cupData.rating;

                                // Domestic cups are found by country code and slot, and
                                // continental competitions by their key parsed as an int. Any
                                // other type is ignored.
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
                        // Generic cup names: slot 0 becomes "<nationality> cup" and every other
                        // slot "<nationality> shield", with the words translated. Empty slots are
                        // skipped.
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

                        // Continental competition 1 is named the continental shield and every
                        // other one the continental cup.
                        foreach(KeyValuePair<int, ContinentalComp> kvp in g_continentalCompetitions) {
                            int cupKey = kvp.Key;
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
        /// Gives everything a generic name and clears every photo and logo name to the empty
        /// string. These names differ from ProcessNamePackData's fallbacks: leagues become "League
        /// &lt;key&gt;", cups "&lt;cup&gt; &lt;slot&gt;", and continental competitions are numbered
        /// from 1 in the order the dictionary lists them, not by their id.
        /// </summary>
        public void UnloadDataPack() {
            foreach(int playerid in g_PlayerData.Keys) {
                g_PlayerData[playerid].Forename = "Player";
                g_PlayerData[playerid].Surname = g_PlayerData[playerid].PlayerDataID.ToString();
                g_PlayerData[playerid].PhotoFileName = string.Empty;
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
            int continentalCupId = 1;
            foreach (KeyValuePair<int, ContinentalComp> kvp in g_continentalCompetitions) {
                kvp.Value.name = Translation.GetText("continental") + " " + continentalCupId;
                kvp.Value.LogoFilename = string.Empty;
                continentalCupId++;
            }
            // Id -1 means that no pack is applied, so in ChangeNamePack any pack id chosen
            // afterwards differs from it and is loaded.
            CurrentNamePackName = Translation.GetText("no-data-pack");
            CurrentNamePackID = -1;
        }
        
        /// <summary>
        /// Reports the choice to the server and, if the pack differs from the current one or this
        /// is the first change from the default pack, stores it and loads it. For id 16 the
        /// customer country "DE" downloads the pack, and everyone else uses the bundled one. A web
        /// load is asynchronous, so CurrentNamePackID changes only when the download has been
        /// applied. All modals are closed in every case.
        /// </summary>
        public void ChangeNamePack(int packID, string packName)
        {
            // Read before SendDatapackChangedFlagToDB sets the PlayerPrefs flag.
            var previousSelectionWasDefaultL1Pack = (CustomerCountryCode == "DE" || Application.identifier.Contains("com.jallevik.cyberio")) && (!PlayerPrefs.HasKey("hasdatapackchanged") || PlayerPrefs.GetInt("hasdatapackchanged") == 0);
            SendDatapackChangedFlagToDB(packID);
            // For example, outside "DE" with the flag already set and pack 16 both current and
            // chosen, nothing is reloaded. The server is still told, and the modals are closed.
            if (packID != CurrentNamePackID || previousSelectionWasDefaultL1Pack)
            {
                // An empty name keeps the stored pack name, and Start reads that stored name back
                // on the next launch.
                if(packName != string.Empty)
                {
                    PlayerPrefs.SetString("namepackname", packName);
                }
                // Only the id 16 outside "DE" is loaded from the bundled resource; every other
                // case downloads the pack.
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
                // Each post adds another AjaxRequest component to this object.
                AjaxRequest ajaxReq = gameObject.AddComponent<AjaxRequest>();
                Dictionary<string, string> post = new Dictionary<string, string>();
                post.Add("action", "setdatapack");
                post.Add("custid", PlayerPrefs.GetString("prefservercid"));
                post.Add("datapackid", packID.ToString());
                DatabaseNamePackID = packID;
                // The server's answer isn't read.
                ajaxReq.Post(post, www => {});
            }
            
            ModalController.Instance().CloseAllModals();

        }

        /// <summary>
        /// Stores the chosen pack and the changed flag in PlayerPrefs, which Start reads on the
        /// next launch. It then posts "setdatapack" to the server with the customer id from
        /// "prefservercid", and the answer isn't read.
        /// </summary>
        public void SendDatapackChangedFlagToDB(int packID) {
            PlayerPrefs.SetInt("hasdatapackchanged", 1);
            PlayerPrefs.SetInt("selectednamepackid", packID);
            AjaxRequest ajaxReq = gameObject.AddComponent<AjaxRequest>();
            Dictionary<string, string> post = new Dictionary<string, string>();
            post.Add("action", "setdatapack");
            post.Add("custid", PlayerPrefs.GetString("prefservercid"));
            post.Add("datapackid", packID.ToString());
            instance.DatabaseNamePackID = packID;
            ajaxReq.Post(post, www => {});
        }

        /// <summary>
        /// Downloading a pack takes two requests: this one returns JSON naming the pack file, and
        /// GetNamePackUrlJson then fetches that file.
        /// </summary>
        public void LoadNamePackFromWeb(int packID, string packName)
        {
            string url = "https://www.names.example/sp-name-pack-download.php?packid=" + packID;
            WWW www = new WWW(url);
            // Run on the kept instance, so the download survives scene changes.
            instance.StartCoroutine(GetNamePackUrlJson(www, packID, packName));
        }

        private IEnumerator GetNamePackUrlJson(WWW response, int packID, string packName)
        {
            yield return response;
            // A failed request leaves the current pack as it is.
            if (!Helpers.WebRequestSuccessful(response))
            {
                yield break;
            }
            // The answer is JSON whose "filename" field gives the pack file's address.
            string packFilenameJSON = response.text;
            JSONNode parsedJson = JSON.Parse(packFilenameJSON);
            // The address comes without a scheme, beginning with //, and this turns it into an
            // https address.
            string packFilename = ((string)parsedJson["filename"]).Replace("//", "https://");
            Debug.Log("Download name pack from: " + packFilename);
            WWW www = new WWW(packFilename);
            instance.StartCoroutine(GetNamePackDataFromURL(www, packID, packName));
        }

        private IEnumerator GetNamePackDataFromURL(WWW response, int packID, string packName)
        {
            yield return response;
            // A failed download loads nothing and leaves the current pack as it is.
            if (!Helpers.WebRequestSuccessful(response))
            {
                yield break;
            }
            // The raw bytes are decoded as UTF-8 rather than relying on WWW's own text decoding.
            var nameData = System.Text.Encoding.UTF8.GetString(response.bytes);
            ProcessNamePackData(nameData);
            // Only a pack that has been applied becomes current, and an empty pack name keeps the
            // previous name.
            CurrentNamePackID = packID;
            if(packName != string.Empty)
            {
                CurrentNamePackName = packName;
            }
            // The home screen and the top bar show the pack's names.
            UI.GetInstance().ChangeScreen(Constants.Screens.CLUB_OVERVIEW);
        }

        /// <summary>
        /// Gives every table that LoadGameData fills from the STADIUM, CLUB, PLAYER, LEAGUE, CUP
        /// and list records a new empty container. LoadGameData replaces the country, association
        /// and continental tables itself.
        /// </summary>
        private void ClearStaticData()
        {
            g_continental_seasonlog = new List<ContinentalSeasonLogDictionary>();
            g_CupData = new Dictionary<string, CupData[]>();
            g_LeagueData = new Dictionary<int, LeagueData>();

            // Resetting these to 0 makes the next load number clubs from 1 and players again from
            // their data ids.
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

        /// <summary>
        /// The object kept across scenes, set by the first Awake and used by the static helpers.
        /// </summary>
        public static Game instance;

        // The game's clock. StartDate is when this save's game began.
        public DateTime CurrentDate;
        public DateTime StartDate;

        // The user playing on this device indexes ManagedClub; the game has one.
        public int g_currUser;
        /// <summary>
        /// One entry per user; StartNewGame makes a single entry, with user 0 managing it.
        /// </summary>
        public ManagedClub[] ManagedClub;
        public ManagerProfile ManagedProfile;
        // The associations whose leagues and cups are played this game.
        public List<int> ChosenCountries = new List<int>();
        public Season g_season;

        // The game's random stream and the seed this save began with.
        public GameRandom Random = new GameRandom(0);
        /// <summary>
        /// StartNewGame draws this from 0 to 32767 and seeds Random with it. Until then Random has
        /// seed 0.
        /// </summary>
        public int Seed;

        /// <summary>
        /// StartNewGame resets NumSeasonsPlayedThisSave to 0 but leaves NumSeasonsPlayed unchanged.
        /// </summary>
        public int NumSeasonsPlayed;
        public int NumSeasonsPlayedThisSave;
        public bool ClubMessagesEnabled;

        /// <summary>
        /// 16 marks the bundled pack and -1 marks no pack (UnloadDataPack).
        /// </summary>
        public int CurrentNamePackID;
        public string CurrentNamePackName;
        /// <summary>
        /// These four come from sections 8 to 11 of the applied name pack.
        /// </summary>
        public string NamePackPlayerImageURL;
        public string NamePackClubImageURL;
        public string NamePackLeagueImageURL;
        public string NamePackCupImageURL;
        // The store country of the player's account, and the pack last reported to the server.
        public string CustomerCountryCode = string.Empty;
        /// <summary>
        /// The pack id last posted to the server as "setdatapack".
        /// </summary>
        public int DatabaseNamePackID;

        /// <summary>
        /// When set, GetClubImages downloads images that are already cached and replaces them.
        /// </summary>
        public bool forceClubImageUpdate;
        /// <summary>
        /// Set by LoadImage after a downloaded sprite enters a cache.
        /// </summary>
        public bool saveImages;

        // Static data: filled by LoadGameData, emptied by ClearStaticData.
        public List<ContinentalSeasonLogDictionary> g_continental_seasonlog;
        public Dictionary<string, CupData[]> g_CupData;
        public Dictionary<int, LeagueData> g_LeagueData;
        /// <summary>
        /// The last club id issued: clubs are numbered 1, 2, 3 and so on in the order they are
        /// read, and 0 means no club.
        /// </summary>
        public int g_ClubDataLastClubIndex;
        public Dictionary<short, Club> g_ClubData;
        /// <summary>
        /// Maps a club's data id to its club id; the name pack finds clubs through this.
        /// </summary>
        public Dictionary<short, short> g_ClubDataIDLookup;
        public Dictionary<int, ListInt> g_clubdata_transferlist;
        // Each club's players offered on loan, as g_clubdata_transferlist holds those for sale.
        public Dictionary<int, ListInt> g_clubdata_loanlist = new Dictionary<int, ListInt>();
        public Dictionary<int, StadiumData> g_StadiumData;
        public Dictionary<int, int> g_StadiumDataIDLookup;
        public Dictionary<int, ManagerData> g_ManagerData;
        public Dictionary<int, PlayerData> g_PlayerData;
        /// <summary>
        /// Maps a player's data id to his player id; at load time the two are equal.
        /// </summary>
        public Dictionary<int, int> g_playerDataIDLookup;
        /// <summary>
        /// One above the highest player id loaded, for example 11 when the data ids are 3, 10 and
        /// 7.
        /// </summary>
        public int g_PlayerData_NextPlayerID;
        public Dictionary<short, ClubPlayer> g_ClubPlayer;
        /// <summary>
        /// Each player's club id, with 0 for a free agent.
        /// </summary>
        public Dictionary<int, short> g_playerclub;
        public Dictionary<int, CountryData> g_CountryData = new Dictionary<int, CountryData>();
        public Dictionary<int, Association> g_association = new Dictionary<int, Association>();
        public Dictionary<int, ContinentalComp> g_continentalCompetitions = new Dictionary<int, ContinentalComp>();

        // Inbox messages waiting for their date, kept in date order; the date of the first.
        public List<ScheduledMessage> g_scheduledMessages = new List<ScheduledMessage>();
        public DateTime g_nextScheduledMessageDate = DateTime.MinValue;
        // Team-of-the-month picks, keyed by the year their season started.
        public Dictionary<int, TeamOfTheMonth> g_TeamOfTheMonth = new Dictionary<int, TeamOfTheMonth>();
        public RespawnProfile g_player_respawnprofile = new RespawnProfile();
        // The two sides of the fixture being set up (home, away).
        public Team[] g_tm = new Team[] { new Team(), new Team() };
        // Injured players and the day each is fit again.
        public Dictionary<int, DateTime> g_injuries = new Dictionary<int, DateTime>();
        public List<Transfer> g_transferhistory = new List<Transfer>();

        /// <summary>
        /// The association of the managed club.
        /// </summary>
        public int ManagedCountry {
            // Worked out again on every read from the current user's club, so it follows a change
            // of club.
            get { return Club.GetAssociationID(GetCurrentUserClubID()); }
        }

        /// <summary>
        /// Keeps only the first Game: a later copy destroys itself at once, so instance and its
        /// data aren't replaced.
        /// </summary>
        void Awake() {
            // Back from a match, the main scene brings a Game of its own: the game being played
            // carries on.
            if (instance != null) {
                DestroyImmediate(gameObject);
                return;
            }
            instance = this;
            DontDestroyOnLoad(gameObject);
            // True only on the Windows, macOS and Linux players.
            isDesktop = Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer
                || Application.platform == RuntimePlatform.LinuxPlayer;
        }

        /// <summary>
        /// Loads the game's data, names it from the chosen name pack (the bundled one unless
        /// another was selected before), starts a new game and hands the screen to the UI. A new player is
        /// made a customer of the server.
        /// </summary>
        void Start() {
            // The names depend on the tables, so the data is loaded first. After that load
            // UnloadDataPack leaves the current id at -1, so a saved pack id always differs and
            // ChangeNamePack loads it. A downloaded pack arrives only after StartNewGame has run.
            LoadGameData();
            if (PlayerPrefs.HasKey("selectednamepackid")) {
                ChangeNamePack(PlayerPrefs.GetInt("selectednamepackid"), PlayerPrefs.GetString("namepackname"));
            }
            else {
                LoadNamePackFromResources();
            }
            StartNewGame();
            UI.GetInstance().StartUI();
            Shop.Initialise();
            // A returning player already has a customer id, so only the payment check runs.
            if (PlayerPrefs.HasKey("prefservercid")) {
                Shop.CheckAndUpdatePaymentError(PlayerPrefs.GetString("prefservercid"), PlayerPrefs.GetString("preffacebookid"));
                return;
            }
            // A new player: the server makes them its customer, and every later post carries the answered id.
            gameObject.AddComponent<AjaxRequest>().Post(new Dictionary<string, string> { { "action", "newcustomer" } }, www => {
                // The server's JSON answer carries the new id in "custid", and it is kept in
                // PlayerPrefs for every later post.
                PlayerPrefs.SetString("prefservercid", JSON.Parse(www.text)["custid"].Value);
                Shop.CheckAndUpdatePaymentError(PlayerPrefs.GetString("prefservercid"), PlayerPrefs.GetString("preffacebookid"));
            });
        }

        public static void LogConsole(string text) {
            Debug.Log(text);
        }

        /// <summary>
        /// Reads Resources/GameData: one record a line, fields split by '|', '#' starts a comment
        /// line. Records refer to earlier ones by their data ids, so the file lists countries,
        /// leagues, cups, continental competitions, stadiums, clubs, players and the players on
        /// transfer and loan lists in that order.
        /// Names come from the name pack; until one is applied, the generic ones of UnloadDataPack.
        /// </summary>
        public void LoadGameData() {
            // Countries, associations and continental competitions are replaced here, because
            // ClearStaticData leaves them alone.
            ClearStaticData();
            g_CountryData = new Dictionary<int, CountryData>();
            g_association = new Dictionary<int, Association>();
            g_continentalCompetitions = new Dictionary<int, ContinentalComp>();

            TextAsset gameData = Resources.Load("GameData") as TextAsset;
            // Trim also removes the \r that Windows line endings leave at the end of each line.
            string[] lines = gameData.ToString().Split('\n');
            for (int i = 0; i < lines.Length; i++) {
                string line = lines[i].Trim();
                if (line.Length == 0 || line[0] == '#') continue;
                string[] fields = line.Split('|');
                // Lines with an unknown first field are ignored.
                switch (fields[0]) {
                    case "COUNTRY": {
                        // COUNTRY|associd|code|name|nationality|continent|popular
                        CountryData country = new CountryData();
                        country.AssociationID = int.Parse(fields[1]);
                        country.Code = fields[2];
                        country.Name = fields[3];
                        country.Nationality = fields[4];
                        country.Continent = int.Parse(fields[5]);
                        // Only "1" counts as popular, and any other value is not.
                        country.Popular = fields[6] == "1";
                        g_CountryData.Add(country.AssociationID, country);
                        g_association.Add(country.AssociationID, new Association(country.AssociationID));
                        break;
                    }
                    case "LEAGUE": {
                        // LEAGUE|leaguedataid|associd|division|teams|legs|startmonth|endmonth|promoted|relegated|playoffpromoted
                        LeagueData league = new LeagueData();
                        league.LeagueDataID = int.Parse(fields[1]);
                        league.AssociationID = int.Parse(fields[2]);
                        league.Division = byte.Parse(fields[3]);
                        league.NumTeams = byte.Parse(fields[4]);
                        league.Legs = byte.Parse(fields[5]);
                        league.SeasonOneStart = byte.Parse(fields[6]);
                        league.SeasonOneEnd = byte.Parse(fields[7]);
                        league.NumPromoted = int.Parse(fields[8]);
                        league.NumRelegated = int.Parse(fields[9]);
                        league.NumPlayoffPromoted = int.Parse(fields[10]);
                        g_LeagueData.Add(league.LeagueDataID, league);
                        break;
                    }
                    case "CUP": {
                        // CUP|countrycode|slot|startmonth|divisions (comma separated)
                        CupData cup = new CupData();
                        cup.CountryCode = fields[1];
                        cup.Slot = int.Parse(fields[2]);
                        cup.StartMonth = byte.Parse(fields[3]);
                        // The divisions are a comma-separated list of bytes, for example "1,2"
                        // gives divisions 1 and 2.
                        cup.Divisions.AddRange(Array.ConvertAll(fields[4].Split(','), byte.Parse));
                        // A country's cups by slot: the array grows to the highest slot read.
                        CupData[] slots;
                        g_CupData.TryGetValue(cup.CountryCode, out slots);
                        // Array.Resize also creates the array when slots is null. If slot 2 is
                        // read first, the array has length 3 and slots 0 and 1 are null until
                        // their records arrive, which is why the cup loops check for null.
                        if (slots == null || slots.Length <= cup.Slot) Array.Resize(ref slots, cup.Slot + 1);
                        slots[cup.Slot] = cup;
                        g_CupData[cup.CountryCode] = slots;
                        break;
                    }
                    case "CONTINENTAL": {
                        // CONTINENTAL|competitionid|continents (comma separated)|startmonth
                        ContinentalComp comp = new ContinentalComp();
                        comp.competitionid = int.Parse(fields[1]);
                        comp.continents = Array.ConvertAll(fields[2].Split(','), int.Parse);
                        comp.startmonth = int.Parse(fields[3]);
                        g_continentalCompetitions.Add(comp.competitionid, comp);
                        break;
                    }
                    case "STADIUM": {
                        // STADIUM|stadiumdataid|capacity
                        StadiumData stadium = new StadiumData();
                        stadium.StadiumDataID = int.Parse(fields[1]);
                        stadium.Capacity = int.Parse(fields[2]);
                        // Stadium keys are 1, 2, 3 and so on in reading order, and the lookup maps
                        // the data id to that key.
                        int key = g_StadiumData.Count + 1;
                        g_StadiumData.Add(key, stadium);
                        g_StadiumDataIDLookup.Add(stadium.StadiumDataID, key);
                        break;
                    }
                    case "CLUB": {
                        // CLUB|clubdataid|leaguedataid|stadiumdataid|home1|home2|away1|away2 (hex RRGGBB)|kitid|awaykitid
                        Club club = new Club();
                        club.ClubDataID = short.Parse(fields[1]);
                        club.LeagueDataID = int.Parse(fields[2]);
                        // Throws if the club's stadium hasn't been read yet, because the lookup
                        // only holds stadiums listed earlier.
                        club.StadiumID = g_StadiumDataIDLookup[int.Parse(fields[3])];
                        club.HomeColour1 = Helpers.HexToColour(fields[4]);
                        club.HomeColour2 = Helpers.HexToColour(fields[5]);
                        club.AwayColour1 = Helpers.HexToColour(fields[6]);
                        club.AwayColour2 = Helpers.HexToColour(fields[7]);
                        club.KitID = byte.Parse(fields[8]);
                        club.AwayKitID = byte.Parse(fields[9]);
                        // The counter is incremented before use, so the first club gets id 1 and 0
                        // stays free to mean a free agent. The cast to short limits club ids to
                        // 32767.
                        g_ClubDataLastClubIndex++;
                        short clubid = (short)g_ClubDataLastClubIndex;
                        club.ClubID = clubid;
                        g_ClubData.Add(clubid, club);
                        g_ClubDataIDLookup.Add(club.ClubDataID, clubid);
                        g_ClubPlayer.Add(clubid, new ClubPlayer(clubid));
                        // The club's league must already be loaded; otherwise the indexer throws.
                        g_LeagueData[club.LeagueDataID].ClubIDs.Add(clubid);
                        break;
                    }
                    case "PLAYER": {
                        // PLAYER|playerdataid|clubdataid (0: free agent)|position|description|rating|potential|
                        // birthdate|height|weight|foot|hairstyle|haircolour|skincolour|facialhair|pace|passing|
                        // finishing|penalties|dribbling|tackling|control|composure|positioning|aerialability|
                        // oneonones|savingpenalties
                        float Float(int index) => float.Parse(fields[index], System.Globalization.CultureInfo.InvariantCulture);
                        PlayerData player = new PlayerData();
                        player.PlayerDataID = int.Parse(fields[1]);
                        player.Position = int.Parse(fields[3]);
                        player.Description = byte.Parse(fields[4]);
                        player.Rating = byte.Parse(fields[5]);
                        player.Potential = byte.Parse(fields[6]);
                        // The birth date must be exactly in yyyy-MM-dd form, otherwise ParseExact
                        // throws.
                        player.DateOfBirth = DateTime.ParseExact(fields[7], "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                        player.Height = Float(8);
                        player.Weight = int.Parse(fields[9]);
                        player.Foot = int.Parse(fields[10]);
                        player.HairStyle = int.Parse(fields[11]);
                        player.HairColour = int.Parse(fields[12]);
                        player.SkinColour = int.Parse(fields[13]);
                        player.FacialHair = int.Parse(fields[14]);
                        player.Pace = Float(15);
                        player.Passing = Float(16);
                        player.Finishing = Float(17);
                        player.Penalties = Float(18);
                        player.Dribbling = Float(19);
                        player.Tackling = Float(20);
                        player.Control = Float(21);
                        player.Composure = Float(22);
                        player.Positioning = Float(23);
                        player.AerialAbility = Float(24);
                        player.OneOnOnes = Float(25);
                        player.SavingPenalties = Float(26);
                        // Every player from the data starts fully fit.
                        player.fitness = 100;

                        // The data's players keep their data id as their id in the game; players
                        // created later take ids from g_PlayerData_NextPlayerID.
                        int playerid = player.PlayerDataID;
                        g_PlayerData.Add(playerid, player);
                        g_playerDataIDLookup.Add(player.PlayerDataID, playerid);
                        // For example, after ids 3, 10 and 7 the next player id is 11.
                        if (playerid >= g_PlayerData_NextPlayerID) g_PlayerData_NextPlayerID = playerid + 1;

                        short clubDataID = short.Parse(fields[2]);
                        // A club data id of 0 makes the player a free agent; any other id must
                        // belong to a club read earlier.
                        short playerclub = clubDataID == 0 ? (short)0 : g_ClubDataIDLookup[clubDataID];
                        g_playerclub.Add(playerid, playerclub);
                        if (playerclub != 0) g_ClubPlayer[playerclub].Players.Add(playerid);
                        break;
                    }
                    case "TRANSFERLIST":
                    case "LOANLIST": {
                        // TRANSFERLIST|playerdataid, LOANLIST|playerdataid: his club offers him for sale, on loan
                        Dictionary<int, ListInt> lists = fields[0] == "TRANSFERLIST" ? g_clubdata_transferlist : g_clubdata_loanlist;
                        // The list records give data ids, and the player must already be loaded.
                        int playerid = g_playerDataIDLookup[int.Parse(fields[1])];
                        // A free agent is listed under club id 0.
                        int clubid = g_playerclub[playerid];
                        if (!lists.ContainsKey(clubid)) lists.Add(clubid, new ListInt());
                        lists[clubid].Add(playerid);
                        break;
                    }
                }
            }
            // Until a name pack is applied, everything has its generic name.
            UnloadDataPack();
            LogConsole("Game data: " + g_CountryData.Count + " countries, " + g_LeagueData.Count + " leagues, " +
                g_continentalCompetitions.Count + " continental competitions, " + g_StadiumData.Count + " stadiums, " +
                g_ClubData.Count + " clubs, " + g_PlayerData.Count + " players");
        }

        /// <summary>
        /// A new game: every country of the data is chosen (up to the most a game may have), the
        /// user manages the first club of the first country's top division, and each chosen
        /// association's first season is set up from the day before it starts.
        /// </summary>
        public void StartNewGame() {
            // The countries are taken in the order the dictionary lists them, up to
            // CONST_MAX_NUM_COUNTRIES_SELECTABLE of them.
            ChosenCountries = new List<int>();
            foreach (int associd in g_CountryData.Keys) {
                if (ChosenCountries.Count < Constants.CONST_MAX_NUM_COUNTRIES_SELECTABLE) ChosenCountries.Add(associd);
            }
            // The user manages the first club id in the top division of the first chosen country.
            short clubid = Association.GetTopDivision(ChosenCountries[0]).ClubIDs[0];
            g_currUser = 0;
            ManagedClub = new ManagedClub[] { new ManagedClub(clubid) };
            ManagedProfile = new ManagerProfile();
            // Next's upper bound is exclusive, so the seed lies between 0 and 32767.
            Seed = new System.Random().Next(0, Int16.MaxValue + 1);
            Random = new GameRandom(Seed);
            NumSeasonsPlayedThisSave = 0;
            g_scheduledMessages = new List<ScheduledMessage>();
            g_nextScheduledMessageDate = DateTime.MinValue;
            ClubMessagesEnabled = true;

            // The start date comes from the managed club's league.
            SetStartDate(Club.GetLeagueDataId(clubid));
            g_season = new Season();
            foreach (int associd in ChosenCountries) {
                Association.SeasonDetails firstSeason = Association.GetFirstSeasonDetails(associd);
                // Every chosen association adds its first season to the one shared Season.
                Season.Init(firstSeason.SeasonID, g_season, associd, firstSeason.StartDate, true);
            }
            // The managed club is the first entry of the manager's career, starting at the current
            // date.
            ManagedProfile.CareerHistory.Add(clubid, new CareerEntry(clubid, CurrentDate, g_season.SeasonID));
            Helpers.calculateTableEntries();
            LogConsole("New game: managing " + Club.GetName(clubid) + " from " + CurrentDate + ", season " + g_season.SeasonID +
                ", " + g_season.Schedule.schedule.Count + " fixture sets");
        }

        /// <summary>
        /// The managed club of that user, or null while no game is running.
        /// </summary>
        public static ManagedClub GetCurrentUserClub(int user) {
            // Returns null when there is no game or when user lies past the end of the array.
            if (instance.ManagedClub == null || user >= instance.ManagedClub.Length) return null;
            return instance.ManagedClub[user];
        }

        public static Int16 GetCurrentUserClubID() {
            // No null check here, so it can only be used while a game is running.
            return instance.ManagedClub[instance.g_currUser].ClubID;
        }

        /// <summary>
        /// Reports a game event with this save's and the player's total season counts.
        /// </summary>
        public static void TrackCustomEvent(int numSeasonsThisSave, int numSeasons, string eventName) {
            // Sends a custom analytics event with both season counts and the current save slot.
            UnityEngine.Analytics.Analytics.CustomEvent(eventName, new Dictionary<string, object> {
                { "NumSeasonsPlayedThisSave", numSeasonsThisSave },
                { "NumSeasonsPlayed", numSeasons },
                { "SlotNum", Save.currentSlot }
            });
        }

        /// <summary>
        /// Before a fixture: injuries, suspensions and transfers of both squads are settled. The
        /// squads' injuries that are due heal; the competition's bans of players who have left
        /// it (to a club outside it, or free) lapse.
        /// </summary>
        public void MatchClubsSquadHealthCheck(short[] clubs, short associd, int competitiontype, int competitionid) {
            foreach (short clubid in clubs) {
                foreach (int playerid in ClubPlayer.GetPlayers(clubid)) {
                    // Removes only the entries of players whose injury is over on CurrentDate;
                    // players still injured keep theirs.
                    if (g_injuries.ContainsKey(playerid) && !Player.IsInjured(playerid, CurrentDate)) g_injuries.Remove(playerid);
                }
            }
            Dictionary<int, int> bans = GetMatchBans(associd, competitiontype, competitionid);
            // The keys are copied into a new list first, because removing from a dictionary while
            // enumerating it throws.
            foreach (int playerid in new List<int>(bans.Keys)) {
                short clubid = Player.GetClubID(playerid);
                // For example, in a league match of association 5, a banned player now at a club
                // of association 7 loses the ban. In a continental match the test is whether his
                // club belongs to that competition.
                if (clubid == 0 || (competitiontype == (int)CompetitionType.CONTINENTAL ? !g_continentalCompetitions[competitionid].Clubs.Contains(clubid)
                    : Club.GetAssociationID(clubid) != associd)) bans.Remove(playerid);
            }
        }


        public enum PackIDs {
            FreeRetailPack,
            RewardAdRetailPack
        }

        public enum PackState {
            Offline,
            PackAvailable,
            WaitForNextPack
        }

        /// <summary>
        /// The Facebook invites accepted for the player, and the request they came from.
        /// </summary>
        public class AcceptInviteData {
            /// <summary>
            /// The number of invites accepted, and the id of the request they came from.
            /// </summary>
            public int numOfAcceptedInvites;
            public string requestID;
        }

        public static bool isDesktop;
        public static string SM20Text = string.Empty;
        public static string SM20AppLink = string.Empty;

        public bool IsChinaBuild;
        public bool DEBUG_TOOLS_PROCESSING;
        public bool ReturningFromMatchday;

        // The screen UI.ChangeScreen() opens next, -1 for none; for screen 36 (the draw) the
        // competition or the cup to draw.
        public int nextScreen = -1;
        public ContinentalComp competition;
        public Cup cup;
        public int g_matchday_flowpos;

        public Tutorial tutorial;
        public JobApplicationManager jobApplicationManager = new JobApplicationManager();
        public PushNotifications pushNotifications = new PushNotifications();
        public AcceptInviteData acceptInviteData = new AcceptInviteData();

        /// <summary>
        /// Image caches keyed by image name, one for each kind of image.
        /// </summary>
        public Dictionary<string, Cache> cachedClubImages = new Dictionary<string, Cache>();
        public Dictionary<string, Cache> cachedLeagueImages = new Dictionary<string, Cache>();
        public Dictionary<string, Cache> cachedCupImages = new Dictionary<string, Cache>();
        public Dictionary<string, Cache> cachedPlayerImages = new Dictionary<string, Cache>();

        // The news feed's articles, each as its fields by name.
        public List<Dictionary<string, string>> NewsFeedData = new List<Dictionary<string, string>>();
        /// <summary>
        /// The number of support messages not yet read.
        /// </summary>
        public int NumUnreadSupportMsgs;
        public int GiftsWaiting;
        public int g_boardConfidencePercentage;

        // Server time in seconds since epochStart is the local UTC time since then plus
        // serverTimeDifference. freePackDate is the server second of the last free pack, 0 when
        // unknown; RewardVideoFreePackDate that of the last pack won by a reward video.
        public DateTime epochStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        public int serverTimeDifference;
        public int freePackDate;
        public int RewardVideoFreePackDate;
        public PackState freePackState;

        public int SMCredits;
        public int VIP;
        // The points the manager has to spend on the facilities.
        public int ClubPoints;

        /// <summary>
        /// A special offer is made in the pre-season and the peak of the season (the managed
        /// club's transfer windows), and not in the minor countries.
        /// </summary>
        public static bool CanHaveSpecialOffer() {
            // The managed association's Popular flag comes from its COUNTRY record ("1"), and the
            // offer also needs the transfer window to be open.
            int associd = instance.ManagedCountry;
            return instance.g_CountryData[associd].Popular && Transfers.insideTransferWindow(associd);
        }

        /// <summary>
        /// Keeps the credit balance the server reported.
        /// </summary>
        public void SaveSMCreditValue(int balance) {
            // The balance is replaced, not added to.
            SMCredits = balance;
        }

        public void AddSMCredits(int credits, GameObject source) {
            // Refreshes the top bar; when a source object is given, the credits are shown flying
            // from it.
            SMCredits += credits;
            UI.GetInstance().UpdateTopBar();
            if (source != null) UI.GetInstance().DrawCreditsFlying(source);
        }

        public void AddClubPoints(int clubPoints) {
            ClubPoints += clubPoints;
        }

        // Manager point awards not yet shown; the home screen shows them when it is back from a match.
        public List<ManagerPointAward> ManagerPointAwards = new List<ManagerPointAward>();

        /// <summary>
        /// Gives the manager an award's points (a won match, a won competition). Each level passed
        /// gives its club points, and its credits through the server, which adds the points to the
        /// customer's weekly and total manager points and answers the credit balance.
        /// </summary>
        public void AwardManagerPoints(ManagerPointAward award) {
            // The level before the award is kept, so the loop pays each level the new points
            // reach: going from level 2 to level 4 pays the rewards at indices 3 and 4. Club
            // points are added at once, while the credits arrive through the balance the server
            // answers with.
            int level = GetManagerLevel(), credits = 0;
            ManagedProfile.ManagerPoints += award.ManagerPoints;
            for (level++; level <= GetManagerLevel(); level++) {
                AddClubPoints(Constants.CONST_MANAGER_LEVEL_REWARDS[level].ClubPoints);
                credits += Constants.CONST_MANAGER_LEVEL_REWARDS[level].Credits;
            }
            // Queued for the home screen to show.
            ManagerPointAwards.Add(award);
            Dictionary<string, string> post = new Dictionary<string, string>();
            post.Add("action", "addManagerPoints");
            post.Add("points", award.ManagerPoints.ToString());
            post.Add("credits", credits.ToString());
            gameObject.AddComponent<AjaxRequest>().Post(post, www => {
                JSONNode json = JSON.Parse(www.text);
                // With no answer or a failed one the balance stays as it was and nothing is saved.
                if (json == null || !json["success"].AsBool) return;
                SaveSMCreditValue(json["balance"].AsInt);
                Save.SaveData(Save.currentSlot, true);
            });
        }

        /// <summary>
        /// The manager's level, 1 to 10: the last of CONST_MANAGER_LEVEL_POINTS his points reach.
        /// </summary>
        public int GetManagerLevel() {
            // FindLastIndex finds the last threshold the points reach. With thresholds {0, 100,
            // 250}, 120 points reach index 1, which is level 2. Points below every threshold give
            // -1 + 1 = 0.
            return Array.FindLastIndex(Constants.CONST_MANAGER_LEVEL_POINTS, points => ManagedProfile.ManagerPoints >= points) + 1;
        }

        public void AddVIP(GameObject source) {
            // VIP is a flag, set to 1 here; as with credits, a flying animation is drawn from the
            // source when it is given.
            VIP = 1;
            if (source != null) UI.GetInstance().DrawVIPFlying(source);
        }

        /// <summary>
        /// The China build pays through the WanCMS payment service, which is not in this build: no purchase starts.
        /// </summary>
        public void WanCMSPaymentInitAndroid(string productID) {
            // Only logs; no purchase begins.
            Debug.Log("Purchase of " + productID + " not started: the WanCMS payment service is not in this build");
        }


        /// <summary>
        /// The fixture the match screen plays, as the engine takes it.
        /// </summary>
        public SeFixtureInfo g_fixInfo;
        /// <summary>
        /// The fixture of the managed club being played.
        /// </summary>
        public Fixture g_matchday_nextfix;
        /// <summary>
        /// The match engine's seed for the fixture PreFixture set up last.
        /// </summary>
        public int g_matchday_seed;
        /// <summary>
        /// The day's other games, and those of them in the managed club's competition shown as
        /// live scores.
        /// </summary>
        public List<Fixture> g_allGames;
        public List<Fixture> g_LiveScores;
        /// <summary>
        /// The clubs of the live table of the managed club's competition.
        /// </summary>
        public List<short> g_LiveTable;
        /// <summary>
        /// The managed side's tactics going into the match, and the tactics action the match
        /// screen is to take (0 for none).
        /// </summary>
        public cTactics g_tacticinfo;
        public int g_tacticaction;
        /// <summary>
        /// International matches name 23 players a side, club matches 18.
        /// </summary>
        public static bool isInternational;
        /// <summary>
        /// Runs the match screen's engine at 250 times real speed.
        /// </summary>
        public static bool debugFast2DPitchEngine;

        /// <summary>
        /// The man of the match of a played fixture, as a player id: of those who played, the best
        /// performance, then the most goals (own goals not counted); the home side first, then
        /// squad order, on a tie.
        /// </summary>
        public static int FindSeMoM(Fixture fixture) {
            // The home arrays come first, then the away arrays, so on a tie the home side wins.
            int[][] playerIds = { fixture.tm1_playerid, fixture.tm2_playerid };
            byte[][] performances = { fixture.tm1_performance, fixture.tm2_performance };
            Int16[][] timesStarted = { fixture.tm1_timestarted, fixture.tm2_timestarted };
            int best = 0;
            // Starting below any real performance means the first player who took part is always
            // taken first.
            int bestPerformance = -1;
            int bestGoals = -1;
            for (int t = 0; t < 2; t++) {
                for (int i = 0; i < playerIds[t].Length; i++) {
                    if (timesStarted[t][i] < 0) {
                        continue; // an unused substitute
                    }
                    int goals = 0;
                    foreach (Goal goal in fixture.goal) {
                        // Goal type 4 isn't counted as a goal for the player.
                        if (goal.playerid == playerIds[t][i] && goal.type != 4) {
                            goals++;
                        }
                    }
                    // A strict comparison, so an equal performance with equal goals keeps the
                    // earlier player. For example, home 8 with 0 goals against away 8 with 1 goal
                    // gives the away player.
                    if (performances[t][i] > bestPerformance || (performances[t][i] == bestPerformance && goals > bestGoals)) {
                        best = playerIds[t][i];
                        bestPerformance = performances[t][i];
                        bestGoals = goals;
                    }
                }
            }
            // 0 if no player took part.
            return best;
        }

        /// <summary>
        /// The match engine's view of a fixture: both clubs, each with its match squad from
        /// the players it can pick (Team.GetAvailablePlayers) and their PlayerData (players[] from
        /// index 1: the best goalkeeper and the ten best outfield players, defence first, then the
        /// bench, its best goalkeeper first) and its tactics (the managed
        /// club's current tactics; the engine's defaults for the others). A continental second leg
        /// carries the first leg's score.
        /// </summary>
        public static SeFixtureInfo BuildFixInfo(Fixture fixture) {
            SeFixtureInfo info = new SeFixtureInfo();
            info.fixtureInfo.home = BuildFixInfoTeam(fixture.clubid[0]);
            info.fixtureInfo.away = BuildFixInfoTeam(fixture.clubid[1]);
            // Only continental fixtures can be second legs.
            if (fixture.competitiontype == (int)CompetitionType.CONTINENTAL) {
                EngineQuick.ContinentalSecondLegDetails legs = EngineQuick.IsContinentalSecondLeg(fixture);
                if (legs.isSecondLeg) {
                    info.fixtureInfo.isLeg2 = true;
                    info.fixtureInfo.leg1HomeScore = legs.firstLegFix.score[0];
                    info.fixtureInfo.leg1AwayScore = legs.firstLegFix.score[1];
                }
            }
            return info;
        }

        static SeFixtureInfo.SeFixtureInfoTeamData BuildFixInfoTeam(short clubid) {
            var team = new SeFixtureInfo.SeFixtureInfoTeamData { clubDataID = clubid, name = Club.GetName(clubid) };
            // Only the managed club takes the current user's tactics; every other club keeps the
            // engine's defaults.
            if (instance.ManagedClub[instance.g_currUser].ClubID == clubid) {
                team.inst.copy(instance.ManagedClub[instance.g_currUser].currentTactics.inst);
            }
            // Position 1 is a goalkeeper; every other position counts as outfield.
            var keepers = new List<int>();
            var outfield = new List<int>();
            foreach (int id in Team.GetAvailablePlayers(clubid)) {
                (instance.g_PlayerData[id].Position == 1 ? keepers : outfield).Add(id);
            }
            // Orders by rating, highest first, and by ascending player id on equal ratings, so the
            // squad is the same every time.
            Comparison<int> byRating = (a, b) => instance.g_PlayerData[b].Rating != instance.g_PlayerData[a].Rating
                ? instance.g_PlayerData[b].Rating.CompareTo(instance.g_PlayerData[a].Rating) : a.CompareTo(b);
            keepers.Sort(byRating);
            outfield.Sort(byRating);
            // With no goalkeeper available, the lowest-rated outfield player, the last one after
            // sorting, goes in goal.
            if (keepers.Count == 0) {
                keepers.Add(outfield[outfield.Count - 1]);
                outfield.RemoveAt(outfield.Count - 1);
            }
            var squad = new List<int> { keepers[0] };
            // The best ten outfield players start, then are put in position order with rating
            // within each position.
            var starters = outfield.GetRange(0, Math.Min(10, outfield.Count));
            starters.Sort((a, b) => instance.g_PlayerData[a].Position != instance.g_PlayerData[b].Position
                ? instance.g_PlayerData[a].Position.CompareTo(instance.g_PlayerData[b].Position) : byRating(a, b));
            squad.AddRange(starters);
            // Takes the second goalkeeper if there is one, and nothing otherwise.
            squad.AddRange(keepers.GetRange(1, Math.Min(1, keepers.Count - 1)));
            // The bench is filled from the next outfield players up to 18, or 23 for
            // internationals. For example, one goalkeeper and 20 outfield players in a club match
            // gives 1 + 10 + 0 + 7 = 18.
            squad.AddRange(outfield.GetRange(starters.Count, Math.Min(outfield.Count - starters.Count, (isInternational ? 23 : 18) - squad.Count)));
            // A side short of fit, free players fills its bench with the others.
            foreach (int id in ClubPlayer.GetPlayers(clubid)) {
                if (squad.Count < (isInternational ? 23 : 18) && !squad.Contains(id)) squad.Add(id);
            }
            // Index 0 is left empty; the squad fills indices from 1 onwards.
            team.players = new SeFixtureInfo.SePlayerInfo[squad.Count + 1];
            for (int i = 0; i < squad.Count; i++) {
                PlayerData pd = instance.g_PlayerData[squad[i]];
                team.players[i + 1] = new SeFixtureInfo.SePlayerInfo {
                    id = squad[i], surName = pd.Surname, height = pd.Height, weight = pd.Weight, hairStyle = pd.HairStyle,
                    hairColour = pd.HairColour, skinColour = pd.SkinColour, facialHair = pd.FacialHair, foot = pd.Foot,
                    position = pd.Position, fitness = pd.fitness, pace = pd.Pace, passing = pd.Passing, finishing = pd.Finishing,
                    penalties = pd.Penalties, dribbling = pd.Dribbling, tackling = pd.Tackling, control = pd.Control,
                    composure = pd.Composure, positioning = pd.Positioning, aerialAbility = pd.AerialAbility,
                    oneOnOnes = pd.OneOnOnes, savingPenalties = pd.SavingPenalties
                };
            }
            return team;
        }

        /// <summary>
        /// Plays a fixture on the match engine with no screen, driven as the match screen drives it
        /// at its fastest (the engine updated each frame with the screen's settings), and returns
        /// the match at full time: its matchStats and soccerEngine.matchSetup are what
        /// SaveFixtureFromSE takes (with fixInfo as g_fixInfo). The match on show, if any, stays
        /// cMatch.instance.
        /// </summary>
        public static cMatch PlayFixtureOnEngine(Fixture fixture, SeFixtureInfo fixInfo, int seed) {
            // The match on show is kept so that it can be restored after this run.
            cMatch shown = cMatch.instance;
            // Built like the match screen's controller, but with no screen.
            SeController driver = new SeController { seFixInfo = fixInfo, g_matchday_nextfix = fixture, seed = seed };
            driver.sm = new cSoccerEngine(seed, driver);
            driver.initMatch(fixInfo);
            cMatch match = driver.sm.match;
            float time = 0f;
            // The step is fixed for the whole run from the current frame's length in milliseconds:
            // a frame of 0.02 s gives 20 ms per step.
            float deltaTime = Time.deltaTime * 1000f;
            // Runs the whole match within this call. Each step clears aheadTime, raises
            // halfTimeRun while at half time, advances the clock by the step times debugGameSpeed,
            // and records the current event as the last one.
            while (match.engineState != (int)engineTypes.FULLTIME) {
                match.aheadTime = 0f;
                if (match.engineState == (int)engineTypes.HALFTIME) {
                    match.halfTimeRun = true;
                }
                time += deltaTime * driver.debugGameSpeed;
                time = match.update(time, deltaTime, true);
                match.lastEvent = match.currentEvent;
            }
            // Restored only when a match was on show before this run.
            if (shown != null) {
                cMatch.instance = shown;
            }
            return match;
        }
    }
}
