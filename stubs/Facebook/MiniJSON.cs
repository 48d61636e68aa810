// Stand-in for Facebook.MiniJSON (the JSON helper bundled with the Facebook SDK for Unity).
// Json.Deserialize gives Dictionary<string,object> / List<object> / long / double / string / bool / null,
// Json.Serialize writes those (and other IDictionary / IEnumerable / numbers) back as JSON text.
// Parsing and writing are handed on to System.Text.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Json;

namespace Facebook.MiniJSON {
    public static class Json {
        /// <summary>Parses JSON text; null for null text or text that is not JSON.</summary>
        public static object Deserialize(string json) {
            if (json == null) {
                return null;
            }
            try {
                using (JsonDocument doc = JsonDocument.Parse(json)) {
                    return ToObject(doc.RootElement);
                }
            }
            catch (JsonException) {
                return null;
            }
        }

        public static string Serialize(object obj) {
            using (MemoryStream stream = new MemoryStream()) {
                using (Utf8JsonWriter writer = new Utf8JsonWriter(stream)) {
                    Write(writer, obj);
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        private static object ToObject(JsonElement e) {
            switch (e.ValueKind) {
                case JsonValueKind.Object:
                    Dictionary<string, object> dict = new Dictionary<string, object>();
                    foreach (JsonProperty p in e.EnumerateObject()) {
                        dict[p.Name] = ToObject(p.Value);
                    }
                    return dict;
                case JsonValueKind.Array:
                    List<object> list = new List<object>();
                    foreach (JsonElement item in e.EnumerateArray()) {
                        list.Add(ToObject(item));
                    }
                    return list;
                case JsonValueKind.String:
                    return e.GetString();
                case JsonValueKind.Number:
                    if (e.TryGetInt64(out long l)) {
                        return l;
                    }
                    return e.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }

        private static void Write(Utf8JsonWriter w, object obj) {
            switch (obj) {
                case null:
                    w.WriteNullValue();
                    break;
                case string s:
                    w.WriteStringValue(s);
                    break;
                case bool b:
                    w.WriteBooleanValue(b);
                    break;
                case IDictionary dict:
                    w.WriteStartObject();
                    foreach (DictionaryEntry entry in dict) {
                        w.WritePropertyName(Convert.ToString(entry.Key, CultureInfo.InvariantCulture));
                        Write(w, entry.Value);
                    }
                    w.WriteEndObject();
                    break;
                case IEnumerable items:
                    w.WriteStartArray();
                    foreach (object item in items) {
                        Write(w, item);
                    }
                    w.WriteEndArray();
                    break;
                case float f:
                    w.WriteNumberValue(f);
                    break;
                case double d:
                    w.WriteNumberValue(d);
                    break;
                case byte or short or int or long:
                    w.WriteNumberValue(Convert.ToInt64(obj, CultureInfo.InvariantCulture));
                    break;
                default:
                    w.WriteStringValue(Convert.ToString(obj, CultureInfo.InvariantCulture));
                    break;
            }
        }
    }
}
