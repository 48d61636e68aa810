using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

namespace cyberio
{
    /// <summary>
    /// The game's facade over the Facebook SDK: log-in, friend invites and app events.
    /// </summary>
    public class FacebookManager
    {
        private static FacebookManager instance;

        private static readonly List<string> readPermissions = new List<string> { "public_profile", "user_friends" };

        public static FacebookManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new FacebookManager();
                }
                return instance;
            }
        }

        public static bool IsLoggedIn()
        {
            return FB.IsInitialized && FB.IsLoggedIn;
        }

        /// <summary>
        /// Initialises the SDK when needed and logs in. The callback gets (true, the login result) once logged
        /// in, and the user's Facebook id is kept in PlayerPrefs "preffacebookid"; otherwise (false, the error
        /// text, or null when cancelled).
        /// </summary>
        public static void FacebookLogin(FacebookCallback callback)
        {
            if (!FB.IsInitialized)
            {
                FB.Init(delegate { LogIn(callback); });
            }
            else
            {
                LogIn(callback);
            }
        }

        private static void LogIn(FacebookCallback callback)
        {
            FB.LogInWithReadPermissions(readPermissions, delegate (ILoginResult result)
            {
                if (!string.IsNullOrEmpty(result.Error))
                {
                    Debug.Log("Facebook login failed: " + result.Error);
                    callback(false, result.Error);
                }
                else if (result.Cancelled || !FB.IsLoggedIn)
                {
                    Debug.Log("Facebook login cancelled");
                    callback(false, null);
                }
                else
                {
                    PlayerPrefs.SetString("preffacebookid", result.AccessToken.UserId);
                    callback(true, result);
                }
            });
        }

        /// <summary>
        /// Invites friends to the game through a Facebook app request.
        /// </summary>
        public void FacebookGameRequest()
        {
            if (!FB.IsInitialized)
            {
                FB.Init(SendGameRequest);
            }
            else
            {
                SendGameRequest();
            }
        }

        private void SendGameRequest()
        {
            FB.AppRequest(Translation.GetText("invite-friends"), Translation.GetText("friends-leaderboard"), delegate (IAppRequestResult result)
            {
                if (!string.IsNullOrEmpty(result.Error))
                {
                    Debug.Log("Facebook game request failed: " + result.Error);
                }
                else if (result.Cancelled)
                {
                    Debug.Log("Facebook game request cancelled");
                }
                else
                {
                    Debug.Log("Facebook game request sent: " + result.RequestID);
                }
            });
        }

        /// <summary>
        /// Logs an app event to Facebook.
        /// </summary>
        public static void CustomEvent(string eventName, Dictionary<string, object> parameters = null)
        {
            FB.LogAppEvent(eventName, null, parameters);
        }
    }
}
