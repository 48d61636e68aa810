// Stand-in for the SimpleJSON library (namespace SimpleJSON, the old JSONNode API): JSON.Parse and the
// JSONNode members the game calls. Parsing is handed on to System.Text.Json.
// As in the library: a missing key or index gives a node whose Value and ToString() are "" and which
// compares equal to null; ToString() gives the node's JSON text (a string comes out quoted), while
// Value and the string conversion give the bare value.
using System.Globalization;
using System.Text.Json;

namespace SimpleJSON {
    public static class JSON {
        /// <summary>Parses JSON text; empty text gives null, as in the library.</summary>
        public static JSONNode Parse(string aJSON) {
            if (string.IsNullOrWhiteSpace(aJSON)) {
                return null;
            }
            using (JsonDocument doc = JsonDocument.Parse(aJSON)) {
                return new JSONNode(doc.RootElement.Clone());
            }
        }
    }

    public class JSONNode {
        private readonly JsonElement element;
        private readonly bool missing;

        internal JSONNode(JsonElement element) {
            this.element = element;
        }

        private JSONNode() {
            missing = true;
        }

        private bool IsNullLike {
            get { return missing || element.ValueKind == JsonValueKind.Null; }
        }

        public JSONNode this[string aKey] {
            get {
                if (!missing && element.ValueKind == JsonValueKind.Object && element.TryGetProperty(aKey, out JsonElement child)) {
                    return new JSONNode(child);
                }
                return new JSONNode();
            }
        }

        public JSONNode this[int aIndex] {
            get {
                if (!missing && element.ValueKind == JsonValueKind.Array && aIndex >= 0 && aIndex < element.GetArrayLength()) {
                    return new JSONNode(element[aIndex]);
                }
                return new JSONNode();
            }
        }

        /// <summary>The length of an array, else 0.</summary>
        public int Count {
            get { return !missing && element.ValueKind == JsonValueKind.Array ? element.GetArrayLength() : 0; }
        }

        /// <summary>The bare value: a string without quotes, a number or boolean as written, "" for missing,
        /// objects and arrays, "null" for a JSON null.</summary>
        public string Value {
            get {
                if (missing) {
                    return "";
                }
                switch (element.ValueKind) {
                    case JsonValueKind.String:
                        return element.GetString();
                    case JsonValueKind.Number:
                        return element.GetRawText();
                    case JsonValueKind.True:
                        return "true";
                    case JsonValueKind.False:
                        return "false";
                    case JsonValueKind.Null:
                        return "null";
                    default:
                        return "";
                }
            }
        }

        /// <summary>true for true or "true" (any case).</summary>
        public bool AsBool {
            get { return bool.TryParse(Value, out bool b) && b; }
        }

        /// <summary>A whole number or a whole-number string; 0 when it is neither.</summary>
        public int AsInt {
            get { return int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : 0; }
        }

        /// <summary>A number or a numeric string; 0 when it is neither.</summary>
        public double AsDouble {
            get {
                if (double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out double d)) {
                    return d;
                }
                return 0;
            }
        }

        /// <summary>The node's JSON text, compact; "" for a missing node.</summary>
        public override string ToString() {
            if (missing) {
                return "";
            }
            return JsonSerializer.Serialize(element);
        }

        public static implicit operator string(JSONNode d) {
            return ReferenceEquals(d, null) ? null : d.Value;
        }

        /// <summary>A missing node and a JSON null compare equal to null.</summary>
        public static bool operator ==(JSONNode a, object b) {
            if (ReferenceEquals(a, b)) {
                return true;
            }
            bool aNull = ReferenceEquals(a, null) || a.IsNullLike;
            bool bNull = ReferenceEquals(b, null) || (b is JSONNode n && n.IsNullLike);
            return aNull && bNull;
        }

        public static bool operator !=(JSONNode a, object b) {
            return !(a == b);
        }
    }
}
