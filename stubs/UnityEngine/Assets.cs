// Stand-in for Unity's assets and their loading (Resources, AssetBundle, TextAsset, Sprite, Texture,
// Texture2D, Material). No art is shipped: a prefab, sprite, material, texture or clip loads as a
// blank placeholder; a TextAsset is read from the Resources folder copied next to the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine {
    public static class Resources {
        static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();

        static readonly string[] TextExtensions = { "", ".txt", ".bytes", ".json" };

        public static Object Load(string path) => Load(path, typeof(Object));

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        /// <summary>
        /// A TextAsset from the file of that name under the Resources folder (no extension, then .txt, .bytes,
        /// .json), or null where there is none. Any other asset is a blank placeholder, the same object each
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
            else if (typeof(Component).IsAssignableFrom(systemTypeInstance)) {
                var prefab = (GameObject)Load(path, typeof(GameObject));
                asset = prefab.GetComponent(systemTypeInstance);
            }
            else {
                asset = Placeholder(LastPart(path), systemTypeInstance);
            }
            if (asset is not null) cache[(path, systemTypeInstance)] = asset;
            return asset;
        }

        public static ResourceRequest LoadAsync(string path) => LoadAsync(path, typeof(Object));

        public static ResourceRequest LoadAsync<T>(string path) where T : Object => LoadAsync(path, typeof(T));

        /// <summary>Loads at once; the request is already done.</summary>
        public static ResourceRequest LoadAsync(string path, Type type) =>
            new ResourceRequest { m_asset = Load(path, type), m_done = true };

        internal static void ClearCache() => cache.Clear();

        static string LastPart(string path) {
            int slash = path.LastIndexOf('/');
            return slash < 0 ? path : path.Substring(slash + 1);
        }

        static TextAsset ReadTextAsset(string path) {
            string basePath = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            foreach (string ext in TextExtensions) {
                string file = basePath + ext;
                if (File.Exists(file)) return new TextAsset(LastPart(path), File.ReadAllBytes(file));
            }
            return null;
        }

        /// <summary>A blank asset of that type, not part of the scene.</summary>
        internal static Object Placeholder(string name, Type type) {
            Object asset;
            if (type == typeof(GameObject)) asset = new GameObject(name, false, false);
            else if (type == typeof(Sprite)) asset = Sprite.Create(new Texture2D(8, 8), new Rect(0, 0, 8, 8), new Vector2(0.5f, 0.5f));
            else if (type == typeof(Texture) || type == typeof(Texture2D)) asset = new Texture2D(8, 8);
            else if (typeof(Component).IsAssignableFrom(type)) asset = new GameObject(name, false, false).GetComponent(type);
            else asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }
    }

    public class AssetBundle : Object {
        readonly Dictionary<(string, Type), Object> assets = new Dictionary<(string, Type), Object>();

        /// <summary>Placeholder assets by name, the same object each time for the same name.</summary>
        public T LoadAsset<T>(string name) where T : Object {
            if (!assets.TryGetValue((name, typeof(T)), out Object a) || !a) {
                a = Resources.Placeholder(name, typeof(T));
                assets[(name, typeof(T))] = a;
            }
            return (T)a;
        }

        /// <summary>Loads at once; the request is already done.</summary>
        public AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object =>
            new AssetBundleRequest { m_asset = LoadAsset<T>(name), m_done = true };
    }

    public class TextAsset : Object {
        readonly byte[] m_bytes;

        internal TextAsset(string name, byte[] bytes) {
            m_name = name;
            m_bytes = bytes;
        }

        public byte[] bytes => (byte[])m_bytes.Clone();

        /// <summary>The file's bytes as UTF-8 (a byte order mark is dropped).</summary>
        public string text {
            get {
                int start = m_bytes.Length >= 3 && m_bytes[0] == 0xEF && m_bytes[1] == 0xBB && m_bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_bytes, start, m_bytes.Length - start);
            }
        }

        public override string ToString() => text;
    }

    public enum TextureFormat {
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5,
        BGRA32 = 14
    }

    public class Texture : Object {
        internal int m_width;
        internal int m_height;

        public virtual int width => m_width;
        public virtual int height => m_height;
    }

    public class Texture2D : Texture {
        public Texture2D(int width, int height) {
            m_width = width;
            m_height = height;
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height) { }

        /// <summary>
        /// Takes the size from a PNG's header and returns true; other data is not an image the stand-in
        /// reads, so the texture becomes 8x8 and false is returned.
        /// </summary>
        public bool LoadImage(byte[] data) {
            if (TryReadPngSize(data, out int w, out int h)) {
                m_width = w;
                m_height = h;
                return true;
            }
            m_width = 8;
            m_height = 8;
            return false;
        }

        internal static bool TryReadPngSize(byte[] data, out int width, out int height) {
            width = height = 0;
            byte[] sig = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
            if (data == null || data.Length < 24) return false;
            for (int i = 0; i < sig.Length; i++)
                if (data[i] != sig[i]) return false;
            width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
            height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
            return true;
        }
    }

    public class Sprite : Object {
        Texture2D m_texture;
        Rect m_rect;
        Vector2 m_pivot;

        Sprite() { }

        public Texture2D texture => m_texture;
        public Rect rect => m_rect;
        /// <summary>In pixels from the rect's lower left corner, as Unity reports it.</summary>
        public Vector2 pivot => m_pivot;

        /// <summary>pivot is relative to the rect (0..1).</summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
            new Sprite {
                m_texture = texture,
                m_rect = rect,
                m_pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height),
                m_name = ""
            };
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
