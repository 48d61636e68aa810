// Stand-in for the AppsFlyer attribution SDK's plug-in wrapper (global namespace): events are only logged.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

public static class AppsFlyerPluginWrapper {
    public static void TrackEvent(string eventName, string eventValue) {
        Debug.Log("[AppsFlyer stand-in] " + eventName + " " + eventValue);
    }

    public static void TrackRichEvent(string eventName, Dictionary<string, string> eventValues) {
        Debug.Log("[AppsFlyer stand-in] " + eventName + " " + JsonSerializer.Serialize(eventValues));
    }
}
