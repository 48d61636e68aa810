// Stand-in for AYellowpaper's Unity helpers (namespace AYellowpaper): the game only imports the namespace;
// nothing from it is called.
namespace AYellowpaper {
    public class SerializedDictionary {
    }
}
