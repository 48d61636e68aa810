// Stand-in for UnityEngine.WWW and WWWForm (and a placeholder UnityEngine.Networking.UnityWebRequest).
// Nothing leaves the process: every request is answered by StandIn.Web.Fetch (stubs/Server/Web.cs), at once;
// `yield return www` resumes the coroutine in the next frame.
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;

namespace UnityEngine {
    public enum ThreadPriority {
        High = 4
    }

    public class WWWForm {
        internal readonly Dictionary<string, string> fields = new Dictionary<string, string>();

        public void AddField(string fieldName, string value) { fields[fieldName] = value; }
    }

    public class WWW : CustomYieldInstruction {
        readonly byte[] m_bytes;
        readonly string m_error;

        /// <summary>A GET of url.</summary>
        public WWW(string url) : this(url, (Dictionary<string, string>)null) { }

        /// <summary>A POST of the form's fields to url.</summary>
        public WWW(string url, WWWForm form) : this(url, new Dictionary<string, string>(form.fields)) { }

        WWW(string url, Dictionary<string, string> form) {
            StandIn.WebResponse r = StandIn.Web.Fetch(url, form);
            m_bytes = r.bytes ?? new byte[0];
            if (!string.IsNullOrEmpty(r.error)) m_error = r.error;
            else if (r.status < 200 || r.status > 299) m_error = StatusLine(r.status);
        }

        /// <summary>Unity's error text for a status that is not a success, e.g. "404 Not Found".</summary>
        static string StatusLine(int status) {
            if (status <= 0) return "Cannot connect to destination host";
            string reason = new HttpResponseMessage((HttpStatusCode)status).ReasonPhrase;
            return string.IsNullOrEmpty(reason) ? status.ToString() : status + " " + reason;
        }

        /// <summary>Always false: the answer is there when the constructor returns.</summary>
        public override bool keepWaiting => false;

        /// <summary>Null on success; otherwise what went wrong (also for a status that is not 2xx).</summary>
        public string error => m_error;

        public byte[] bytes => m_bytes;

        /// <summary>The body as UTF-8 (a byte order mark is dropped).</summary>
        public string text {
            get {
                int start = m_bytes.Length >= 3 && m_bytes[0] == 0xEF && m_bytes[1] == 0xBB && m_bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_bytes, start, m_bytes.Length - start);
            }
        }

        /// <summary>A new texture sized from the body's PNG header; 8x8 when the body is not a PNG.</summary>
        public Texture2D texture {
            get {
                var tex = new Texture2D(8, 8, TextureFormat.ARGB32, false);
                tex.LoadImage(m_bytes);
                return tex;
            }
        }

        public void LoadImageIntoTexture(Texture2D tex) {
            tex.LoadImage(m_bytes);
        }

        public ThreadPriority threadPriority { get; set; }
    }
}

namespace UnityEngine.Networking {
    /// <summary>Placeholder: the game imports the namespace but makes no request with this class.</summary>
    public class UnityWebRequest { }
}
