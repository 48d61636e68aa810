// Stand-in for the FaabUtils helper library (namespace FaabUtils): the game only imports the namespace;
// nothing from it is called.
namespace FaabUtils {
    public static class FaabUtilsLibrary {
    }
}
