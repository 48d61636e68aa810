/*
 * Targets a scout can be assigned to: player, club or country.
 */
namespace cyberio {
    public enum ScoutAssignmentTypes { 
        Player, 
        Club,
        Country
    }
}
