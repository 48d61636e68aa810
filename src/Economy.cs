using System;

namespace cyberio {
    /// <summary>
    /// The game's money and crowds.
    /// </summary>
    public static class Economy {
        /// <summary>
        /// The crowd for a home club's match against that opponent on that date: the home club's
        /// own crowd and a tenth of what the visitors draw at home.
        /// </summary>
        public static Int32 CalcMatchAttendance(short homeclubid, short awayclubid, DateTime date) {
            return Club.GetAttendance(homeclubid, date) + Club.GetAttendance(awayclubid, date) / 10;
        }
    }
}
