using System;

namespace cyberio {
    /// <summary>
    /// The game's money and crowds.
    /// </summary>
    public static class Economy {
        /// <summary>
        /// The crowd for a home club's match against that opponent on that date.
        /// </summary>
        public static Int32 CalcMatchAttendance(short homeclubid, short awayclubid, DateTime date) {
            throw new NotImplementedException();
        }
    }
}
