// Stand-in for Unity Analytics (namespace UnityEngine.Analytics): custom events are only logged.
using System.Collections.Generic;
using System.Text.Json;

namespace UnityEngine.Analytics {
    public static class Analytics {
        public static void CustomEvent(string customEventName) {
            Debug.Log("[Analytics stand-in] " + customEventName);
        }

        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) {
            Debug.Log("[Analytics stand-in] " + customEventName + " " + JsonSerializer.Serialize(eventData));
        }
    }
}
