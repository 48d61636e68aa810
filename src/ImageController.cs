using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The placeholder sprites shown where a club logo or a player photo could not be loaded.
    /// </summary>
    public static class ImageController {
        private static Sprite missingClubImage;
        private static Sprite missingPlayerImage;

        public static Sprite MissingClubImage {
            get {
                if (missingClubImage == null)
                    missingClubImage = Resources.Load<Sprite>("RequiredImages19/MissingClubImage");
                return missingClubImage;
            }
        }

        public static Sprite MissingPlayerImage {
            get {
                if (missingPlayerImage == null)
                    missingPlayerImage = Resources.Load<Sprite>("RequiredImages19/MissingPlayerImage");
                return missingPlayerImage;
            }
        }
    }
}
