using System;
using System.Collections.Generic;

namespace cyberio {
    /// <summary>
    /// Extension methods the game uses on framework types.
    /// </summary>
    public static class Extensions {
        static readonly DateTime EpochStart = new DateTime(1970, 1, 1, 0, 0, 0);

        /// <summary>
        /// Whole seconds from 1 January 1970 to this date, the date's clock read as it stands.
        /// </summary>
        public static int GetEpochSeconds(this DateTime date) {
            return (int)(date - EpochStart).TotalSeconds;
        }

        /// <summary>
        /// count items of the list from index start on.
        /// </summary>
        public static IEnumerable<T> Slice<T>(this List<T> list, int start, int count) {
            return list.GetRange(start, count);
        }
    }
}
