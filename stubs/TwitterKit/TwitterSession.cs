// Stand-in for Twitter Kit for Unity (namespace TwitterKit.Unity): TwitterSession is only named as a type
// in the game's ITwitter interface; there is no Twitter sign-in, so no session ever exists.
namespace TwitterKit.Unity {
    public class TwitterSession {
    }
}
