namespace cyberio {
    /// <summary>
    /// The training screen (screen TRAINING): the training ground's tech tree.
    /// </summary>
    public class TrainingScreen : FacilitiesTechTree {
        public void switchScreens(int forceScreen) {
            ShowView((int)Facilities.FaciltyTypes.training, "TrainingContainer", forceScreen);
        }
    }
}
