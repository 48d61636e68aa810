// Stand-in for the Facebook SDK for Unity (namespace Facebook.Unity): FB (Init, log-in, Graph API, app
// requests, app events), AccessToken and the result interfaces, as the game calls them.
// The stand-in keeps a small in-memory graph: a local test user and a list of friends, which tests or the
// host may set (FB.TestUser, FB.TestFriends). FB starts logged out and stays so until the game asks it to
// log in: then it logs the local user in and answers as a successful log-in (what the sign-in dialog does
// when the user accepts); the stand-in-only FB.TestLogIn() does the same for tests. App requests have no
// dialog (cancelled); app events are only logged.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Text.Json;
using System.Web;
using UnityEngine;

namespace Facebook.Unity {
    public delegate void InitDelegate();

    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod {
        GET
    }

    public interface IResult {
        string Error { get; }
        IDictionary<string, object> ResultDictionary { get; }
        string RawResult { get; }
        bool Cancelled { get; }
    }

    public interface IGraphResult : IResult {
        Texture2D Texture { get; }
    }

    public interface ILoginResult : IResult {
        AccessToken AccessToken { get; }
    }

    public interface IAppRequestResult : IResult {
        string RequestID { get; }
    }

    public class AccessToken {
        /// <summary>The token of the logged-in user, null while logged out.</summary>
        public static AccessToken CurrentAccessToken { get; internal set; }

        public string TokenString { get; }
        public string UserId { get; }

        internal AccessToken(string tokenString, string userId) {
            TokenString = tokenString;
            UserId = userId;
        }
    }

    /// <summary>Stand-in only: a user of the local graph.</summary>
    public class FBTestUser {
        public string Id;
        public string Name;
        public string PictureUrl;

        public FBTestUser(string id, string name) {
            Id = id;
            Name = name;
            PictureUrl = "https://images.example/facebook/" + id + ".png";
        }
    }

    internal class StandInResult : IGraphResult, ILoginResult, IAppRequestResult {
        public string Error { get; set; }
        public IDictionary<string, object> ResultDictionary { get; set; }
        public string RawResult { get; set; }
        public bool Cancelled { get; set; }
        public Texture2D Texture { get; set; }
        public AccessToken AccessToken { get; set; }
        public string RequestID { get; set; }

        public static StandInResult FromDictionary(Dictionary<string, object> answer) {
            return new StandInResult { ResultDictionary = answer, RawResult = JsonSerializer.Serialize(answer) };
        }
    }

    public static class FB {
        /// <summary>Stand-in only: the local test user that a log-in logs in.</summary>
        public static FBTestUser TestUser = new FBTestUser("100000000000001", "Test User");

        /// <summary>Stand-in only: the test user's friends, answered by "/me/friends".</summary>
        public static List<FBTestUser> TestFriends = new List<FBTestUser>();

        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn {
            get { return AccessToken.CurrentAccessToken != null; }
        }

        /// <summary>Stand-in only: logs the test user in (what a sign-in dialog would do).</summary>
        public static void TestLogIn() {
            AccessToken.CurrentAccessToken = new AccessToken("standin-" + Guid.NewGuid().ToString("N"), TestUser.Id);
            Debug.Log("[Facebook stand-in] logged in as " + TestUser.Id);
        }

        /// <summary>Stand-in only: not initialised, logged out, the default test user and no friends.</summary>
        public static void TestReset() {
            IsInitialized = false;
            AccessToken.CurrentAccessToken = null;
            TestUser = new FBTestUser("100000000000001", "Test User");
            TestFriends = new List<FBTestUser>();
        }

        public static void Init(InitDelegate onInitComplete = null) {
            IsInitialized = true;
            Debug.Log("[Facebook stand-in] initialised");
            if (onInitComplete != null) {
                onInitComplete();
            }
        }

        /// <summary>Logs the local user in, as the sign-in dialog does when the user accepts.</summary>
        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback) {
            StandInResult result;
            if (!IsInitialized) {
                result = new StandInResult { Error = "FB.Init() has not been called" };
            }
            else {
                if (!IsLoggedIn) {
                    TestLogIn();
                }
                result = new StandInResult { AccessToken = AccessToken.CurrentAccessToken };
            }
            if (callback != null) {
                callback(result);
            }
        }

        /// <summary>Graph API, answered from the local graph: "/me", "/me/friends" and "/{id}/picture".</summary>
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback) {
            StandInResult result = Graph(query);
            if (callback != null) {
                callback(result);
            }
        }

        /// <summary>There is no request dialog to show: the request is cancelled.</summary>
        public static void AppRequest(string message, string title, FacebookDelegate<IAppRequestResult> callback) {
            Debug.Log("[Facebook stand-in] app request \"" + title + "\": cancelled, there is no request dialog");
            StandInResult result = IsInitialized ? new StandInResult { Cancelled = true } : new StandInResult { Error = "FB.Init() has not been called" };
            if (callback != null) {
                callback(result);
            }
        }

        /// <summary>App events are only logged.</summary>
        public static void LogAppEvent(string logEvent, float? valueToSum, Dictionary<string, object> parameters) {
            Debug.Log("[Facebook stand-in] app event " + logEvent + (parameters != null ? " " + JsonSerializer.Serialize(parameters) : ""));
        }

        private static StandInResult Graph(string query) {
            if (!IsLoggedIn) {
                return new StandInResult { Error = "An active access token must be used to query information about the current user." };
            }
            string[] pathAndQuery = query.Split('?');
            string path = pathAndQuery[0];
            NameValueCollection args = HttpUtility.ParseQueryString(pathAndQuery.Length > 1 ? pathAndQuery[1] : "");
            string[] parts = path.Trim('/').Split('/');
            List<string> fields = new List<string>((args["fields"] ?? "id,name").Split(','));

            if (parts.Length == 1 && parts[0] == "me") {
                return StandInResult.FromDictionary(UserObject(TestUser, fields));
            }
            if (parts.Length == 2 && parts[0] == "me" && parts[1] == "friends") {
                List<object> data = new List<object>();
                foreach (FBTestUser friend in TestFriends) {
                    data.Add(UserObject(friend, fields));
                }
                return StandInResult.FromDictionary(new Dictionary<string, object> { { "data", data } });
            }
            if (parts.Length == 2 && parts[1] == "picture" && FindUser(parts[0]) != null) {
                int width = int.Parse(args["width"] ?? "50", CultureInfo.InvariantCulture);
                int height = int.Parse(args["height"] ?? "50", CultureInfo.InvariantCulture);
                return new StandInResult {
                    RawResult = "",
                    Texture = new Texture2D(width, height, TextureFormat.ARGB32, false)
                };
            }
            return new StandInResult { Error = "Unsupported get request: " + path };
        }

        private static FBTestUser FindUser(string id) {
            if (id == "me" || id == TestUser.Id) {
                return TestUser;
            }
            return TestFriends.Find(f => f.Id == id);
        }

        private static Dictionary<string, object> UserObject(FBTestUser user, List<string> fields) {
            Dictionary<string, object> userObject = new Dictionary<string, object>();
            foreach (string field in fields) {
                switch (field) {
                    case "id":
                        userObject["id"] = user.Id;
                        break;
                    case "name":
                        userObject["name"] = user.Name;
                        break;
                    case "picture":
                        userObject["picture"] = new Dictionary<string, object> {
                            { "data", new Dictionary<string, object> { { "url", user.PictureUrl } } }
                        };
                        break;
                }
            }
            return userObject;
        }
    }
}
