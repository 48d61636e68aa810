/*
 * Contexts where tactics apply: lineup, substitutes, squad or roles.
 */
namespace cyberio {
    public enum TacticsUsage {
        LINEUP,
        SUB,
        SQUAD,
        ROLES
    }
}
