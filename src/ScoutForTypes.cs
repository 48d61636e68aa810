/*
 * Squad level a scout searches for: first team, squad or youth.
 */
namespace cyberio {
    public enum ScoutForTypes { 
        FirstTeam, 
        Squad,
        Youth
    }
}
