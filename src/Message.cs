using System;

namespace cyberio {
    /// <summary>
    /// An inbox message: its MessageId type, the parameters its text is built from, and that
    /// text (Text the preview, FullText the whole message).
    /// </summary>
    public class Message {
        public DateTime Date;
        public int Type;
        public bool Read;
        public string Text;
        public string FullText;
        public object[] Params;
    }
}
