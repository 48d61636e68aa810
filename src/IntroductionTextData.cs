/*
 * Enums for player movement states and tackle kinds, plus a serializable paragraph record that
 * links paragraph text to a data ID and a paragraph ID.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace cyberio
{
    public enum indyTypes
    {
        FROZEN,
        SLIDING,
        DIVING,
        THROWIN,
        TACKLED,
        TUTORIAL,
        TUTRUN,
        HEADER,
        CONTROLLED
    }
    public enum tackleTypes
    {
        FIFTY_FIFTY,
        SLIDE,
        TACKLE
    }
    [System.Serializable]
    public struct paragraph {
        public int dataID;
        public string paragraphText;
        public int paragraphID;
    }
}
