// Stand-in for Google Play Games (namespaces GooglePlayGames, GooglePlayGames.BasicApi) and the Google Play
// In-App Review plugin (namespaces Google, Google.Play, Google.Play.Review): the game only imports the
// namespaces; nothing from them is called, so there is no sign-in and no review dialog.
namespace GooglePlayGames {
    public class PlayGamesPlatform {
    }
}

namespace GooglePlayGames.BasicApi {
    public class PlayGamesClientConfiguration {
    }
}

namespace Google.Play.Review {
    public class ReviewManager {
    }
}
