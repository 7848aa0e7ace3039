// Stand-in for UnityEngine.WWW: a real HTTP GET/POST (System.Net.Http) or a file:// read on a background task; yieldable in coroutines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
namespace UnityEngine
{
    public partial class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient s_Client = new HttpClient();
        byte[] m_Bytes = new byte[0];
        string m_Error;
        volatile bool m_Done;
        volatile float m_Progress;
        public string url { get; }
        public Dictionary<string, string> responseHeaders { get; } = new Dictionary<string, string>();
        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            Task.Run(() => Fetch(postData, headers));
        }
        async Task Fetch(byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                {
                    string path = Uri.UnescapeDataString(url.Substring(7));
                    if (File.Exists(path)) m_Bytes = File.ReadAllBytes(path); else m_Error = "Couldn't open file " + path;
                    return;
                }
                using var req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
                if (postData != null) req.Content = new ByteArrayContent(postData);
                if (headers != null)
                    foreach (var kv in headers)
                        if (!req.Headers.TryAddWithoutValidation(kv.Key, kv.Value) && req.Content != null) req.Content.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
                using var resp = await s_Client.SendAsync(req, HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(false);
                foreach (var h in resp.Headers) responseHeaders[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                foreach (var h in resp.Content.Headers) responseHeaders[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                long? total = resp.Content.Headers.ContentLength;
                using var stream = await resp.Content.ReadAsStreamAsync().ConfigureAwait(false);
                var ms = new MemoryStream(); var buf = new byte[16384]; int n;
                while ((n = await stream.ReadAsync(buf, 0, buf.Length).ConfigureAwait(false)) > 0)
                {
                    ms.Write(buf, 0, n);
                    if (total > 0) m_Progress = Math.Min(0.99f, (float)ms.Length / total.Value);
                }
                m_Bytes = ms.ToArray();
                if (!resp.IsSuccessStatusCode) m_Error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
            }
            catch (Exception e) { m_Error = e is HttpRequestException || e is TaskCanceledException ? "Cannot connect to destination host" : e.Message; }
            finally { m_Progress = 1f; m_Done = true; }
        }
        public bool isDone => m_Done;
        public float progress => m_Done ? 1f : m_Progress;
        public string error => m_Done ? m_Error : null;
        public byte[] bytes => m_Done ? m_Bytes : new byte[0];
        public string text
        {
            get
            {
                var b = bytes; int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }
        public override bool keepWaiting => !m_Done;
        /// <summary>
        /// Does nothing here, so the background fetch keeps running, where Unity's Dispose aborts
        /// the download and frees its data.
        /// </summary>
        public void Dispose() { }
        /// <summary>
        /// Uri.EscapeDataString writes a space as %20, where Unity's EscapeURL writes it as a plus
        /// sign.
        /// </summary>
        public static string EscapeURL(string s) => Uri.EscapeDataString(s);
    }
}
