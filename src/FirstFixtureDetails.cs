/*
 * Holds the date, opponent number and venue of a first fixture.
 */
using System;
using UnityEngine;

namespace cyberio
  {
  public class FirstFixtureDetails
 {
		public DateTime Date;
		public short Opponent;
		public string Venue;

		public FirstFixtureDetails() {
		}
}
}
