// Stand-in for Unity's WWW: a real HTTP request (or a local file read) on a background task; the Player waits for it at the end of the frame.
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        // Fixed hosts the scripts name, sent to another host:port as a hosts file would (set by the start).
        public static readonly System.Collections.Generic.Dictionary<string, string> Hosts = new System.Collections.Generic.Dictionary<string, string>();
        readonly Task task;
        byte[] data;
        string err;

        public WWW(string url) : this(url, (byte[])null) { }
        public WWW(string url, byte[] postData) : this(url, postData, "application/x-www-form-urlencoded") { }
        public WWW(string url, WWWForm form) : this(url, form.data, form.headers["Content-Type"]) { }
        WWW(string url, byte[] postData, string contentType)
        {
            this.url = url;
            task = Task.Run(() => Fetch(url, postData, contentType));
            Player.downloads.Add(task);
        }
        /// <summary>
        /// Unlike Unity, there is no cache: the version, hash and crc are ignored and each call
        /// downloads anew.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) => new WWW(url);
        public static WWW LoadFromCacheOrDownload(string url, Hash128 hash, uint crc) => new WWW(url);

        async Task Fetch(string url, byte[] postData, string contentType)
        {
            try
            {
                if (!url.StartsWith("http:") && !url.StartsWith("https:"))
                {
                    var path = url.StartsWith("file://") ? "/" + Uri.UnescapeDataString(url.Substring(7)).TrimStart('/') : url;
                    if (File.Exists(path)) data = File.ReadAllBytes(path);
                    else err = "Couldn't open file " + path;
                    return;
                }
                var uri = new UriBuilder(url);
                // Unlike Unity, a host listed in Hosts is sent to that entry's host:port instead,
                // so the entry must hold a colon and a port number.
                if (Hosts.TryGetValue(uri.Host, out var to)) (uri.Host, uri.Port) = (to.Split(':')[0], int.Parse(to.Split(':')[1]));
                var req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, uri.Uri);
                if (postData != null)
                {
                    req.Content = new ByteArrayContent(postData);
                    req.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
                }
                using (var res = await http.SendAsync(req))
                {
                    data = await res.Content.ReadAsByteArrayAsync();
                    if (!res.IsSuccessStatusCode) err = (int)res.StatusCode + " " + res.ReasonPhrase;
                }
            }
            catch (Exception e) { err = e.InnerException?.Message ?? e.Message; }
        }

        readonly string url;
        public bool isDone => task.IsCompleted;
        public override bool keepWaiting => !isDone;
        /// <summary>
        /// Unlike Unity, there is no partial progress: it reads 0 until the task completes, then 1.
        /// </summary>
        public float progress => isDone ? 1 : 0;
        public string error => isDone ? err : null;
        public byte[] bytes => isDone ? data ?? new byte[0] : null;
        public string text => isDone && data != null ? Encoding.UTF8.GetString(data) : "";
        public AssetBundle assetBundle => isDone && err == null ? AssetBundle.Named(url, data) : null;
        public void Dispose() { }

        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
    }
}
