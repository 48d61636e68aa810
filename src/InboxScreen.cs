using System;

namespace cyberio {
    /// <summary>
    /// The inbox, drawn into the home screen's inbox block.
    /// </summary>
    public class InboxScreen {
        public void DrawInboxOverviewScreen() {
            throw new NotImplementedException();
        }
    }
}
