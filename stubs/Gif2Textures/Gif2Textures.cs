// Stand-in for the Gif2Textures plug-in (namespace Gif2Textures, GIF decoding): the game only imports the
// namespace; nothing from it is called.
namespace Gif2Textures {
    public class GifFrames {
    }
}
