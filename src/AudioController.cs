using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The game's music, on the scene object "AudioController". No sound is played here: it
    /// keeps whether the music is on.
    /// </summary>
    public class AudioController : MonoBehaviour {
        public enum SoundToPlay {
            MATCH_BACKGROUND
        }

        private static AudioController instance;

        public bool musicOn = true;

        public static AudioController Instance {
            get {
                if (instance == null)
                    instance = GameObject.Find("AudioController").GetComponent<AudioController>();
                return instance;
            }
        }

        public void changeVolume(bool on) {
            musicOn = on;
        }

        public void LoadBackgroundMusic(SoundToPlay sound) {
        }
    }
}
