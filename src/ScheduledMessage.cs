using System;
using System.Collections.Generic;

namespace cyberio {
    /// <summary>
    /// An inbox message to be sent on a date: typeAndParams[0] is the MessageId as a boxed
    /// Int16, the rest the message's parameters.
    /// </summary>
    public class ScheduledMessage {
        public DateTime date;
        public List<object> typeAndParams = new List<object>();
    }
}
