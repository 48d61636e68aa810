// Stand-in for the network: WWW and UnityWebRequest (stubs/UnityEngine) ask this class, in process,
// for every URL. Nothing leaves the process. It routes by host:
//   api.cyberio.example   the game's server (GameServer.cs), POST https://api.cyberio.example/ajax.php
//   www.names.example     the name-pack host: /sp-name-pack-download.php?packid=N answers
//                         {"filename":"//www.names.example/namepacks/N"} for a pack it holds, and
//                         /namepacks/N the pack itself; the packs it holds are the files NamePacks/N in the
//                         output folder. Anything else there is a 404.
//   images.example, players.example   image hosts: every path is a blank 8x8 PNG.
// An unknown host is an error (status 0, "Cannot resolve destination host"), as with no network.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.Json;

namespace StandIn {
    public class WebResponse {
        public int status;        // HTTP status, 0 when the host could not be reached
        public byte[] bytes;      // the body
        public string error;      // null or empty on success
    }

    public static class Web {
        public const string NamePackHost = "www.names.example";

        private static byte[] blankPng;

        /// <summary>GET when form is null, else a POST of the form fields.</summary>
        public static WebResponse Fetch(string url, Dictionary<string, string> form) {
            Uri uri;
            if (url == null || !Uri.TryCreate(url, UriKind.Absolute, out uri) || (uri.Scheme != "https" && uri.Scheme != "http")) {
                return Unreachable();
            }
            switch (uri.Host.ToLowerInvariant()) {
                case GameServer.Host:
                    if (uri.AbsolutePath != GameServer.AjaxPath) {
                        return Json(404, new Dictionary<string, object> { { "error", "not found: " + uri.AbsolutePath } });
                    }
                    if (form == null) {
                        return Json(405, new Dictionary<string, object> { { "error", "the server takes POSTed forms" } });
                    }
                    int status;
                    string json = GameServer.Handle(form, out status);
                    return Text(status, json);
                case NamePackHost:
                    return NamePack(uri);
                case "images.example":
                case "players.example":
                    return new WebResponse { status = 200, bytes = BlankPng(), error = null };
                default:
                    return Unreachable();
            }
        }

        private static WebResponse NamePack(Uri uri) {
            string id = null;
            if (uri.AbsolutePath == "/sp-name-pack-download.php") {
                Dictionary<string, string> query = ParseQuery(uri.Query);
                query.TryGetValue("packid", out id);
                if (PackFile(id) == null) {
                    return Json(404, new Dictionary<string, object> { { "error", "no name pack " + id } });
                }
                return Json(200, new Dictionary<string, object> { { "filename", "//" + NamePackHost + "/namepacks/" + id } });
            }
            if (uri.AbsolutePath.StartsWith("/namepacks/", StringComparison.Ordinal)) {
                id = uri.AbsolutePath.Substring("/namepacks/".Length);
                string file = PackFile(id);
                if (file != null) {
                    return new WebResponse { status = 200, bytes = File.ReadAllBytes(file), error = null };
                }
            }
            return Json(404, new Dictionary<string, object> { { "error", "not found: " + uri.AbsolutePath } });
        }

        /// <summary>The file of pack id (a whole number) under the output folder's NamePacks, null when there is none.</summary>
        private static string PackFile(string id) {
            int n;
            if (id == null || !int.TryParse(id, out n) || n.ToString() != id) {
                return null;
            }
            string file = System.IO.Path.Combine(AppContext.BaseDirectory, "NamePacks", id);
            return File.Exists(file) ? file : null;
        }

        private static Dictionary<string, string> ParseQuery(string query) {
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (string pair in query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries)) {
                int eq = pair.IndexOf('=');
                string key = Uri.UnescapeDataString(eq < 0 ? pair : pair.Substring(0, eq));
                result[key] = eq < 0 ? "" : Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
            }
            return result;
        }

        private static WebResponse Unreachable() {
            return new WebResponse { status = 0, bytes = new byte[0], error = "Cannot resolve destination host" };
        }

        private static WebResponse Json(int status, Dictionary<string, object> body) {
            return Text(status, JsonSerializer.Serialize(body));
        }

        private static WebResponse Text(int status, string text) {
            return new WebResponse {
                status = status,
                bytes = Encoding.UTF8.GetBytes(text),
                error = status >= 200 && status < 300 ? null : StatusLine(status)
            };
        }

        private static string StatusLine(int status) {
            switch (status) {
                case 400: return "400 Bad Request";
                case 404: return "404 Not Found";
                case 405: return "405 Method Not Allowed";
                default: return status + " Error";
            }
        }

        /// <summary>An 8x8 fully transparent RGBA PNG.</summary>
        private static byte[] BlankPng() {
            if (blankPng != null) {
                return (byte[])blankPng.Clone();
            }
            const int size = 8;
            byte[] raw = new byte[size * (1 + size * 4)];   // each row: filter byte 0, then RGBA zeros
            byte[] idat;
            using (MemoryStream z = new MemoryStream()) {
                using (ZLibStream zlib = new ZLibStream(z, CompressionLevel.Optimal, true)) {
                    zlib.Write(raw, 0, raw.Length);
                }
                idat = z.ToArray();
            }
            byte[] ihdr = new byte[13];
            WriteBigEndian(ihdr, 0, size);
            WriteBigEndian(ihdr, 4, size);
            ihdr[8] = 8;    // bit depth
            ihdr[9] = 6;    // colour type RGBA
            using (MemoryStream png = new MemoryStream()) {
                png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
                WriteChunk(png, "IHDR", ihdr);
                WriteChunk(png, "IDAT", idat);
                WriteChunk(png, "IEND", new byte[0]);
                blankPng = png.ToArray();
            }
            return (byte[])blankPng.Clone();
        }

        private static void WriteChunk(Stream s, string type, byte[] data) {
            byte[] header = new byte[8];
            WriteBigEndian(header, 0, data.Length);
            Encoding.ASCII.GetBytes(type, 0, 4, header, 4);
            s.Write(header, 0, 8);
            s.Write(data, 0, data.Length);
            uint crc = 0xFFFFFFFFu;
            crc = Crc(crc, header, 4, 4);
            crc = Crc(crc, data, 0, data.Length);
            byte[] tail = new byte[4];
            WriteBigEndian(tail, 0, (int)(crc ^ 0xFFFFFFFFu));
            s.Write(tail, 0, 4);
        }

        private static uint Crc(uint crc, byte[] data, int offset, int count) {
            for (int i = offset; i < offset + count; i++) {
                crc ^= data[i];
                for (int k = 0; k < 8; k++) {
                    crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
                }
            }
            return crc;
        }

        private static void WriteBigEndian(byte[] buffer, int offset, int value) {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }
    }
}
