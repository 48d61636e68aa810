using System.Collections.Generic;

namespace cyberio {
    /// <summary>
    /// A schedule's fixture sets, in kick-off order.
    /// </summary>
    public class FixtureSetList : List<FixtureSet> {
    }
}
