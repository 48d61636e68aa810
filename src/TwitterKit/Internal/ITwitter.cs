namespace TwitterKit.Internal
{
    using TwitterKit.Unity;

    internal interface ITwitter
    {
        /// Init with Consumer Key and Secret
        void Init(string consumerKey, string consumerSecret);

        /// Trigger the login flow (Browser/WebView)
        void LogIn();

        /// Trigger the logout flow
        void LogOut();

        /// Current user logged in session. Null if not authenticated.
        TwitterSession Session();

        /// <summary>
        /// Needs a session from Session(), which is null before login; the call itself returns
        /// nothing.
        /// </summary>
        void RequestEmail(TwitterSession session);

        /// imageUrl for the Uri will be attach to the Compose view
        void Compose(TwitterSession session, string imageUri, string text, string[] hashtags);
    }
}
