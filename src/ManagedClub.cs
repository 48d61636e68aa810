using System.Collections.Generic;

namespace cyberio {
    /// <summary>
    /// The club a user manages, with what belongs to managing it: the inbox (oldest message
    /// first), the tactics, the balance sheets (one a season, CurrentBalanceSheet the one in use)
    /// and the level reached in each facility unlockable.
    /// </summary>
    public class ManagedClub {
        public short ClubID;
        public List<Message> messages = new List<Message>();
        public cTactics currentTactics = new cTactics();
        public List<BalanceSheet> BalanceSheet = new List<BalanceSheet>();
        public int CurrentBalanceSheet;
        // The club's cash, and what of it the board lets the manager spend on fees and on wages.
        public double Balance;
        public double TransferBudget;
        public double WageBudget;
        public Dictionary<int, int> FacilityLevels = new Dictionary<int, int>();
        // What waits for the user in the facilities: training and scout reports not yet read,
        // and the youth academy's players.
        public int UnreadTrainingReports;
        public int UnreadScoutReports;
        public YouthAcademy YouthAcademy = new YouthAcademy();

        public int AssociationID {
            get { return Club.GetAssociationID(ClubID); }
        }

        public ManagedClub(short clubid) {
            ClubID = clubid;
            BalanceSheet.Add(new BalanceSheet());
            CurrentBalanceSheet = 0;
        }
    }
}
