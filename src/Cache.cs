/*
 * Keeps downloaded sprites in a caller-owned dictionary by name, each with the time it was stored.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace cyberio {
    /// <summary>
    /// A downloaded image kept by name, with when it was stored.
    /// </summary>
    public class Cache {
        public DateTime dateStored;
        public Sprite sprite;

        public static void AddImageToCache(string name, DateTime dateStored, Sprite sprite, Dictionary<string, Cache> cache) {
            // Dictionary.Add throws when the name is already cached, so a repeat store goes
            // through UpdateImageCache.
            cache.Add(name, new Cache { dateStored = dateStored, sprite = sprite });
        }

        public static void UpdateImageCache(string name, DateTime dateStored, Sprite sprite, Dictionary<string, Cache> cache) {
            // The name must already be cached, since the indexer throws for a missing key.
            cache[name].dateStored = dateStored;
            cache[name].sprite = sprite;
        }
    }
}
