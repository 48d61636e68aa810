using System;

namespace cyberio {
    /// <summary>
    /// The save slots.
    /// </summary>
    public static class Save {
        // The slot this game is saved in.
        public static int currentSlot;

        public static void SaveData(int slot, bool upload) {
            throw new NotImplementedException();
        }
    }
}
