// Stand-in for Facebook.MiniJSON (the JSON helper bundled with the Facebook SDK for Unity): the game only
// imports the namespace; nothing from it is called.
namespace Facebook.MiniJSON {
    public static class Json {
    }
}
