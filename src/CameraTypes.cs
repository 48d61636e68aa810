/*
 * The match's camera kinds, of which TV_CAM is the only one.
 */
namespace cyberio
{
    public enum CameraTypes
    {
        TV_CAM
    }
}
