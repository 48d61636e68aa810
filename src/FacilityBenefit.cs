namespace cyberio {
    /// <summary>
    /// What a level of an unlockable gives: a text key with either an amount per level (for
    /// example ("build-time", 10)) or a text parameter (for example ("training-benefit",
    /// "attr-penalties")).
    /// </summary>
    public class FacilityBenefit {
        public string textKey;
        public int amount;
        public string textParam;

        public FacilityBenefit(string textKey, int amount) {
            this.textKey = textKey;
            this.amount = amount;
        }

        public FacilityBenefit(string textKey, string textParam) {
            this.textKey = textKey;
            this.textParam = textParam;
        }

        // The one-argument form gives one step, the amount its sibling benefits state.
        public FacilityBenefit(string textKey) : this(textKey, 1) {
        }
    }
}
