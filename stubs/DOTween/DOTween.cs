// Stand-in for DOTween (namespaces DG, DG.Tweening): the game only imports the namespace; tweens are
// purely visual and none is called.
namespace DG.Tweening {
    public static class DOTween {
    }
}
