using System.Collections.Generic;

namespace cyberio {
    /// <summary>
    /// Push notifications for other players (for example "you were sent a gift"), queued here
    /// until they are sent.
    /// </summary>
    public class PushNotifications {
        public class QueuedNotification {
            public int type;
            public int customerID;
        }

        public List<QueuedNotification> queue = new List<QueuedNotification>();

        public void SendPsuhNotificationToQue(int type, int customerID) {
            queue.Add(new QueuedNotification { type = type, customerID = customerID });
        }
    }
}
