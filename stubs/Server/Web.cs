// Stand-in for the network: WWW and UnityWebRequest (stubs/UnityEngine) ask this class, in process,
// for every URL. Nothing leaves the process. It routes by host:
//   api.cyberio.example   the game's server (GameServer.cs): the game POSTs its forms to /ajax.php
//   www.names.example     the name-pack host: /sp-name-pack-download.php?packid=N answers
//                         {"filename":"//www.names.example/namepacks/N"} for a pack it holds, and
//                         /namepacks/N the pack itself; the packs it holds are the files NamePacks/N in the
//                         output folder. /sp-name-pack-list.php answers the packs it offers, [{"id":N,"name":..}],
//                         from NamePacks/names.txt ("N|name" a line) for each pack it holds. Anything else there
//                         is a 404.
//   images.example, players.example   image hosts: every path is a blank 8x8 PNG.
// An unknown host is an error (status 0, "Cannot resolve destination host"), as with no network.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;

namespace StandIn {
    public class WebResponse {
        public int status;        // HTTP status, 0 when the host could not be reached
        public byte[] bytes;      // the body
        public string error;      // why the host could not be reached; WWW words a status that is not 2xx
    }

    public static class Web {
        public const string NamePackHost = "www.names.example";

        /// <summary>An 8x8 fully transparent RGBA PNG.</summary>
        private static readonly byte[] BlankPng = {
            137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, 8, 0, 0, 0, 8, 8, 6, 0, 0, 0, 196, 15, 190,
            139, 0, 0, 0, 13, 73, 68, 65, 84, 120, 218, 99, 96, 24, 5, 32, 0, 0, 1, 8, 0, 1, 93, 183, 25, 13, 0, 0, 0, 0, 73,
            69, 78, 68, 174, 66, 96, 130
        };

        /// <summary>GET when form is null, else a POST of the form fields.</summary>
        public static WebResponse Fetch(string url, Dictionary<string, string> form) {
            Uri uri;
            if (url == null || !Uri.TryCreate(url, UriKind.Absolute, out uri) || (uri.Scheme != "https" && uri.Scheme != "http")) {
                return Unreachable();
            }
            switch (uri.Host.ToLowerInvariant()) {
                case GameServer.Host:
                    int status;
                    string json = GameServer.Handle(form, out status);
                    return Text(status, json);
                case NamePackHost:
                    return NamePack(uri);
                case "images.example":
                case "players.example":
                    return new WebResponse { status = 200, bytes = (byte[])BlankPng.Clone() };
                default:
                    return Unreachable();
            }
        }

        private static WebResponse NamePack(Uri uri) {
            string id;
            if (uri.AbsolutePath == "/sp-name-pack-download.php") {
                id = System.Web.HttpUtility.ParseQueryString(uri.Query)["packid"];
                if (PackFile(id) == null) {
                    return Json(404, new Dictionary<string, object> { { "error", "no name pack " + id } });
                }
                return Json(200, new Dictionary<string, object> { { "filename", "//" + NamePackHost + "/namepacks/" + id } });
            }
            if (uri.AbsolutePath == "/sp-name-pack-list.php") {
                List<object> packs = new List<object>();
                foreach (string line in File.ReadAllLines(System.IO.Path.Combine(AppContext.BaseDirectory, "NamePacks", "names.txt"))) {
                    string[] pack = line.Split('|');
                    if (PackFile(pack[0]) != null) {
                        packs.Add(new Dictionary<string, object> { { "id", int.Parse(pack[0]) }, { "name", pack[1] } });
                    }
                }
                return Text(200, JsonSerializer.Serialize(packs));
            }
            if (uri.AbsolutePath.StartsWith("/namepacks/", StringComparison.Ordinal)) {
                id = uri.AbsolutePath.Substring("/namepacks/".Length);
                string file = PackFile(id);
                if (file != null) {
                    return new WebResponse { status = 200, bytes = File.ReadAllBytes(file) };
                }
            }
            return Json(404, new Dictionary<string, object> { { "error", "not found: " + uri.AbsolutePath } });
        }

        /// <summary>The file of pack id (a whole number) under the output folder's NamePacks, null when there is none.</summary>
        private static string PackFile(string id) {
            int number;
            if (id == null || !int.TryParse(id, out number) || number.ToString() != id) {
                return null;
            }
            string file = System.IO.Path.Combine(AppContext.BaseDirectory, "NamePacks", id);
            return File.Exists(file) ? file : null;
        }

        private static WebResponse Unreachable() {
            return new WebResponse { status = 0, bytes = new byte[0], error = "Cannot resolve destination host" };
        }

        private static WebResponse Json(int status, Dictionary<string, object> body) {
            return Text(status, JsonSerializer.Serialize(body));
        }

        private static WebResponse Text(int status, string text) {
            return new WebResponse { status = status, bytes = Encoding.UTF8.GetBytes(text) };
        }
    }
}
