// Stand-in for SmoothMoves (namespace SmoothMoves, 2D bone animation): the game only imports the namespace;
// nothing from it is called.
namespace SmoothMoves {
    public class BoneAnimation {
    }
}
