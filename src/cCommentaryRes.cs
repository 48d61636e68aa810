using UnityEngine;

namespace cyberio
{
    /// <summary>
    /// A commentary line: colours[0] is the bar's colour and colours[1] the text's.
    /// </summary>
    public class cCommentaryRes
    {
        public string text;
        public Color[] colours;
        public bool flashing;
    }
}
