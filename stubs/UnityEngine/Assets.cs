// Stand-in for Unity's assets and their loading (Resources, AssetBundle, TextAsset, Sprite, Texture2D,
// Material). No art is shipped: a prefab, sprite, material or clip loads as a blank placeholder; a
// TextAsset is read from the Resources folder copied next to the program.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
    public static class Resources {
        static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();

        static readonly string[] TextExtensions = { "", ".txt" };

        public static Object Load(string path) => Load(path, typeof(Object));

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        /// <summary>
        /// A TextAsset from the file of that name under the Resources folder (no extension, then .txt),
        /// or null where there is none. Any other asset is a blank placeholder, the same object each
        /// time for the same path; a GameObject is a prefab, which is not part of the scene until instantiated.
        /// Without a type, a file gives a TextAsset and anything else a prefab.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance) {
            if (cache.TryGetValue((path, systemTypeInstance), out Object cached) && cached) return cached;
            Object asset;
            if (systemTypeInstance == typeof(TextAsset) || systemTypeInstance == typeof(Object)) {
                asset = ReadTextAsset(path);
                if (asset is null && systemTypeInstance == typeof(Object))
                    asset = Load(path, typeof(GameObject));
            }
            else {
                asset = Placeholder(LastPart(path), systemTypeInstance);
            }
            if (asset is not null) cache[(path, systemTypeInstance)] = asset;
            return asset;
        }

        /// <summary>Loads at once; the request is already done.</summary>
        public static ResourceRequest LoadAsync<T>(string path) where T : Object =>
            new ResourceRequest { m_asset = Load(path, typeof(T)), m_done = true };

        internal static void ClearCache() => cache.Clear();

        static string LastPart(string path) {
            int slash = path.LastIndexOf('/');
            return slash < 0 ? path : path.Substring(slash + 1);
        }

        static TextAsset ReadTextAsset(string path) {
            string basePath = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            foreach (string ext in TextExtensions) {
                string file = basePath + ext;
                if (File.Exists(file)) return new TextAsset(LastPart(path), File.ReadAllText(file));
            }
            return null;
        }

        /// <summary>A blank asset of that type, not part of the scene.</summary>
        static Object Placeholder(string name, Type type) {
            Object asset = type == typeof(GameObject) ? new GameObject(name, false, false)
                : (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }
    }

    public class AssetBundle : Object {
        /// <summary>Loads at once, as Resources.Load does; the request is already done.</summary>
        public AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object =>
            new AssetBundleRequest { m_asset = Resources.Load(name, typeof(T)), m_done = true };
    }

    public class TextAsset : Object {
        readonly string m_text;

        internal TextAsset(string name, string text) {
            m_name = name;
            m_text = text;
        }

        public override string ToString() => m_text;
    }

    public enum TextureFormat {
        ARGB32 = 5,
        BGRA32 = 14
    }

    public class Texture2D : Object {
        public int width { get; private set; }
        public int height { get; private set; }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Takes the size from a PNG's header and returns true; other data is not an image the stand-in
        /// reads, so the texture becomes 8x8 and false is returned.
        /// </summary>
        public bool LoadImage(byte[] data) {
            byte[] sig = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
            bool png = data != null && data.Length >= 24 && data.AsSpan(0, 8).SequenceEqual(sig);
            width = png ? data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19] : 8;
            height = png ? data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23] : 8;
            return png;
        }
    }

    /// <summary>Nothing is drawn, so a sprite keeps nothing of its texture.</summary>
    public class Sprite : Object {
        Sprite() { }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite();
    }

    public class Material : Object {
        public Color color { get; set; } = Color.white;

        Material() { }

        public Material(Material source) {
            m_name = source.name;
            color = source.color;
        }
    }
}
