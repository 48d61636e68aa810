namespace cyberio
{
    /// <summary>
    /// isFoul above 0 means a foul. A refState other than None means the referee shows a card;
    /// cardState is then the card's engine state (301 yellow, 302 red, 307 second yellow).
    /// dangerLevel feeds the injury check.
    /// </summary>
    public class cFoulResult
    {
        public int isFoul;
        public RefState refState;
        public int cardState;
        public float dangerLevel;
    }
}
