using UnityEngine;

namespace cyberio {
/// <summary>
/// Constants static class, used for storing commonly accessed values
/// </summary>
public static partial class Constants {

    /// <summary>
    /// Returns a array with all player positions
    /// </summary>
    public static int[] GetAllPlayerPositions() {
        // Sixteen single-bit flags, 1<<0 through 1<<15, so positions can be OR-combined into one
        // mask.
        return new int[]{1, 2, 4, 8, 16, 32, 64, 128, 256, 512, 1024, 2048, 4096, 8192, 16384, 32768};
    }

    /// <summary>
    /// Returns a array with all player descriptions
    /// </summary>
    public static byte[] GetAllPlayerDescriptions() {
        // Codes have gaps, so loop over this list, not a numeric range.
        return new byte[]{1, 2, 10, 11, 12, 13, 14, 20, 21, 22, 23, 24, 25, 27, 28, 29, 40, 41, 42, 43, 44};
    }
}

}
