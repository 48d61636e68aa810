using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// The save slots: the game's state (every field of Game and of all it holds, engine objects
    /// aside) as JSON in a file per slot under the persistent data path.
    /// </summary>
    public static class Save {
        // The slot this game is saved in.
        public static int currentSlot;
        public const int NumSlots = 3;

        static JsonSerializerOptions options;

        public static string GetSlotFile(int slot) {
            return Path.Combine(Application.persistentDataPath, "save" + slot + ".json");
        }

        /// <summary>
        /// Writes the game to the slot, which becomes the current one, and notes the club and date
        /// saved there (PlayerPrefs "saveslotinfo" + slot). The server keeps no saves, so upload
        /// asks nothing more.
        /// </summary>
        public static void SaveData(int slot, bool upload) {
            currentSlot = slot;
            File.WriteAllText(GetSlotFile(slot), JsonSerializer.Serialize(Game.instance, Options()));
            PlayerPrefs.SetString("saveslotinfo" + slot, Club.GetName(Game.GetCurrentUserClubID()) + ", " + Helpers.FormatShortDateForVersion(Game.instance.CurrentDate));
        }

        /// <summary>
        /// Reads the slot back into the running game, which continues from it.
        /// </summary>
        public static void LoadData(int slot) {
            JsonSerializer.Deserialize<Game>(File.ReadAllText(GetSlotFile(slot)), Options());
            currentSlot = slot;
        }

        static JsonSerializerOptions Options() {
            if (options == null) {
                DefaultJsonTypeInfoResolver resolver = new DefaultJsonTypeInfoResolver();
                resolver.Modifiers.Add(FieldsOnly);
                options = new JsonSerializerOptions {
                    IncludeFields = true,
                    ReferenceHandler = ReferenceHandler.Preserve,
                    NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals,
                    TypeInfoResolver = resolver,
                    Converters = { new TypedObjectConverter() }
                };
            }
            return options;
        }

        // A value held as object (an inbox message's parameters, a scheduled message's type and
        // parameters) is kept with its type's name, so it is read back as what it was.
        class TypedObjectConverter : JsonConverter<object> {
            public override object Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) {
                JsonElement element = JsonElement.ParseValue(ref reader);
                return element.GetProperty("value").Deserialize(Type.GetType(element.GetProperty("type").GetString()), options);
            }

            public override void Write(Utf8JsonWriter writer, object value, JsonSerializerOptions options) {
                writer.WriteStartObject();
                writer.WriteString("type", value.GetType().AssemblyQualifiedName);
                writer.WritePropertyName("value");
                JsonSerializer.Serialize(writer, value, value.GetType(), options);
                writer.WriteEndObject();
            }
        }

        // The game's and the engine's types are kept as all their fields (private ones too), without
        // engine objects, delegates, coroutines and the downloaded image caches, and are made without
        // running their constructors; Game is read back into the running one.
        static void FieldsOnly(JsonTypeInfo info) {
            Type type = info.Type;
            if (info.Kind != JsonTypeInfoKind.Object || type.Namespace == null || type.Namespace.StartsWith("System")) return;
            info.Properties.Clear();
            for (Type declaringType = type; declaringType != null && declaringType != typeof(MonoBehaviour); declaringType = declaringType.BaseType) {
                foreach (FieldInfo field in declaringType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                    if (typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType) || typeof(Delegate).IsAssignableFrom(field.FieldType) ||
                        field.FieldType == typeof(Coroutine) || field.FieldType == typeof(Dictionary<string, Cache>)) continue;
                    JsonPropertyInfo property = info.CreateJsonPropertyInfo(field.FieldType, declaringType == type ? field.Name : declaringType.Name + "." + field.Name);
                    property.Get = field.GetValue;
                    property.Set = field.SetValue;
                    info.Properties.Add(property);
                }
            }
            info.CreateObject = type == typeof(Game) ? () => Game.instance : () => RuntimeHelpers.GetUninitializedObject(type);
        }
    }
}
