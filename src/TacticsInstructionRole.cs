namespace cyberio {
	public enum TacticsInstructionRole { // Person/Responsibility directly on the pitch
		/// <summary>
		/// NONE is 0, so an unassigned role defaults to no responsibility.
		/// </summary>
		NONE,
		CAPTAIN,
		PEN_TAKER,
		FK_LEFT,
		FK_RIGHT,
		CORNER_LEFT,
		CORNER_RIGHT
	}
}
