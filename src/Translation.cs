using System;
using System.Collections.Generic;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The game's texts, read from Resources/Translation: one "key=text" a line, '#' starts a
    /// comment line, "\n" in a text stands for a line break. A key with no text gives the key
    /// back. Texts hold placeholders as {Name}, filled by TemplateReplace.
    /// </summary>
    public static class Translation {
        static Dictionary<string, string> texts;

        public static string GetText(string key) {
            if (texts == null) Load();
            string text;
            return texts.TryGetValue(key, out text) ? text : key;
        }

        /// <summary>
        /// Puts each value in place of its {key} in the text.
        /// </summary>
        public static string TemplateReplace(string text, Dictionary<string, string> values) {
            foreach (KeyValuePair<string, string> kvp in values) {
                text = text.Replace("{" + kvp.Key + "}", kvp.Value);
            }
            return text;
        }

        static void Load() {
            texts = new Dictionary<string, string>();
            TextAsset table = Resources.Load("Translation") as TextAsset;
            foreach (string rawLine in table.ToString().Split('\n')) {
                string line = rawLine.TrimEnd('\r');
                if (line.Length == 0 || line[0] == '#') continue;
                int split = line.IndexOf('=');
                texts[line.Substring(0, split)] = line.Substring(split + 1).Replace("\\n", "\n");
            }
        }

        /// <summary>
        /// Translates the title of a screen; false when the screen has none.
        /// </summary>
        public static bool TranslateScreenName(GameObject screen, int screenId) {
            throw new NotImplementedException();
        }

        public static void TranslateSideBar(GameObject sideBar) {
            throw new NotImplementedException();
        }

        public static void TranslateYouthScreen(GameObject youthScreen) {
            throw new NotImplementedException();
        }
    }
}
