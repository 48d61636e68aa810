// Stand-in for the SM18 code library (namespaces SM18, SM18.UI, SM18.UI.Match): the game only imports the
// namespaces; nothing from them is called.
namespace SM18 {
    public class SM18Shared {
    }
}

namespace SM18.UI {
    public class SM18SharedUI {
    }
}

namespace SM18.UI.Match {
    public class SM18SharedMatchUI {
    }
}
