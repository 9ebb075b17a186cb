// Stand-in for Unity's web requests (UnityEngine.Networking, WWW, WWWForm): real HTTP through HttpClient
// (file:// reads a local file); the frame loop waits, in real time, for the requests in flight.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class CertificateHandler : IDisposable
    {
        protected virtual bool ValidateCertificate(byte[] certificateData) { return true; }
        public void Dispose() { }
    }

    public class DownloadHandler : IDisposable
    {
        internal byte[] bytes;
        public byte[] data { get { return bytes; } }
        public string text { get { return bytes == null ? "" : Encoding.UTF8.GetString(bytes); } }
        internal virtual void Received(byte[] body) { bytes = body; }
        public void Dispose() { }
    }
    public class DownloadHandlerBuffer : DownloadHandler { }
    public class DownloadHandlerFile : DownloadHandler
    {
        readonly string path;
        public DownloadHandlerFile(string path) { this.path = path; }
        internal override void Received(byte[] body)
        {
            base.Received(body);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllBytes(path, body);
        }
    }
    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class UnityWebRequest : IDisposable
    {
        enum Result { InProgress, Success, ConnectionError, ProtocolError }
        /// <summary>
        /// Unity checks server certificates, or lets certificateHandler decide; this client accepts
        /// every certificate and never calls certificateHandler.
        /// </summary>
        static readonly HttpClient client = new HttpClient(new HttpClientHandler { ServerCertificateCustomValidationCallback = (a, b, c, d) => true });
        static readonly List<UnityWebRequest> inFlight = new List<UnityWebRequest>();

        public string url, method;
        public DownloadHandler downloadHandler;
        public CertificateHandler certificateHandler;
        public int timeout;
        public long responseCode { get; private set; }
        public string error { get; private set; }
        Result result;
        byte[] payload;
        string contentType;
        public bool isNetworkError { get { return result == Result.ConnectionError; } }
        public bool isHttpError { get { return result == Result.ProtocolError; } }
        readonly Dictionary<string, string> headers = new Dictionary<string, string>();
        Task<Action> task;

        UnityWebRequest(string url, string method) { this.url = url; this.method = method; downloadHandler = new DownloadHandlerBuffer(); }
        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, "GET"); }
        public static UnityWebRequest Post(string uri, WWWForm form)
        {
            return new UnityWebRequest(uri, "POST") { payload = form.data, contentType = form.headers["Content-Type"] };
        }

        public void SetRequestHeader(string name, string value) { headers[name] = value; }
        public bool isDone
        {
            get
            {
                if (task == null || !task.IsCompleted) return false;
                // The outcome is applied only when isDone is read, so responseCode, error and the
                // download handler stay unset until then, whereas Unity fills them in on its own.
                if (result == Result.InProgress) { task.Result(); lock (inFlight) inFlight.Remove(this); }
                return true;
            }
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            lock (inFlight) inFlight.Add(this);
            task = Send();
            return new UnityWebRequestAsyncOperation { done = () => isDone };
        }

        // Runs the request off the main loop; the returned action applies the outcome on the main loop.
        async Task<Action> Send()
        {
            try
            {
                if (url.StartsWith("file://"))
                {
                    byte[] local = await File.ReadAllBytesAsync(new Uri(url).LocalPath).ConfigureAwait(false);
                    return () => Finish(200, local, null);
                }
                HttpRequestMessage msg = new HttpRequestMessage(new HttpMethod(method), url);
                if (payload != null)
                {
                    msg.Content = new ByteArrayContent(payload);
                    msg.Content.Headers.TryAddWithoutValidation("Content-Type", headers.TryGetValue("Content-Type", out string t) ? t : contentType);
                }
                foreach (KeyValuePair<string, string> h in headers)
                    if (h.Key != "Content-Type") msg.Headers.TryAddWithoutValidation(h.Key, h.Value);
                using CancellationTokenSource cts = new CancellationTokenSource(timeout > 0 ? timeout * 1000 : 100000);
                // A timeout of 0 gives a 100-second limit here, whereas in Unity 0 means no limit.
                HttpResponseMessage response = await client.SendAsync(msg, cts.Token).ConfigureAwait(false);
                byte[] body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                return () => Finish((int)response.StatusCode, body, null);
            }
            catch (Exception e)
            {
                string message = e is HttpRequestException || e is IOException || e is TaskCanceledException ? "Cannot connect to destination host" : e.Message;
                return () => Finish(0, null, message);
            }
        }

        void Finish(int code, byte[] body, string failure)
        {
            responseCode = code;
            if (failure != null) { error = failure; result = Result.ConnectionError; return; }
            if (code >= 400) { error = "HTTP/1.1 " + code + " " + ((System.Net.HttpStatusCode)code); result = Result.ProtocolError; }
            else result = Result.Success;
            downloadHandler?.Received(body);
        }

        public void Dispose() { }

        // The frame loop's wait: real time passes only while a request or an awaited task is in flight.
        internal static void WaitForRequests(MainThreadContext context)
        {
            DateTime cap = DateTime.UtcNow.AddSeconds(30);
            while (DateTime.UtcNow < cap)
            {
                bool busy;
                lock (inFlight) busy = inFlight.Any(r => !r.task.IsCompleted);
                if (!busy && (context.pending == 0 || !context.Idle)) return;
                Thread.Sleep(1);
            }
        }
    }

}

namespace UnityEngine
{
    using UnityEngine.Networking;

    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        readonly List<(string name, byte[] data, string file, string type)> files = new List<(string, byte[], string, string)>();
        readonly string boundary = "----form" + Guid.NewGuid().ToString("N");
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName = null, string mimeType = null) { files.Add((fieldName, contents, fileName ?? fieldName + ".dat", mimeType ?? "application/octet-stream")); }
        public Dictionary<string, string> headers
        {
            get { return new Dictionary<string, string> { { "Content-Type", files.Count == 0 ? "application/x-www-form-urlencoded" : "multipart/form-data; boundary=" + boundary } }; }
        }
        public byte[] data
        {
            get
            {
                if (files.Count == 0) return Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value))));
                MemoryStream ms = new MemoryStream();
                void Write(string s) { byte[] b = Encoding.UTF8.GetBytes(s); ms.Write(b, 0, b.Length); }
                foreach (KeyValuePair<string, string> f in fields) Write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + f.Key + "\"\r\n\r\n" + f.Value + "\r\n");
                foreach (var f in files)
                {
                    Write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + f.name + "\"; filename=\"" + f.file + "\"\r\nContent-Type: " + f.type + "\r\n\r\n");
                    ms.Write(f.data, 0, f.data.Length);
                    Write("\r\n");
                }
                Write("--" + boundary + "--\r\n");
                return ms.ToArray();
            }
        }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly UnityWebRequest request;
        public string url { get { return request.url; } }
        public WWW(string url) { request = UnityWebRequest.Get(url); request.SendWebRequest(); }
        public override bool keepWaiting { get { return !isDone; } }
        public bool isDone { get { return request.isDone; } }
        public string error { get { return request.error; } }
        // A local file (file://) is read at once when asked for before it is done, as Unity does.
        public byte[] bytes { get { while (url.StartsWith("file://") && !isDone) Thread.Sleep(1); return request.downloadHandler.data; } }
        public string text { get { return request.downloadHandler.text; } }
        public Texture2D texture { get { Texture2D t = new Texture2D(2, 2); t.LoadImage(bytes); return t; } }
        /// <summary>
        /// Unity reads the downloaded bytes as a bundle; this stub ignores them and names the
        /// bundle after the URL's file name.
        /// </summary>
        public AssetBundle assetBundle { get { return error == null ? new AssetBundle { name = System.IO.Path.GetFileName(url) } : null; } }
        public AudioClip GetAudioClip() { return AudioClip.FromBytes(System.IO.Path.GetFileNameWithoutExtension(url), bytes); }
        /// <summary>
        /// threeD, stream and audioType are ignored here, unlike Unity, and the bytes are always
        /// decoded as 16-bit WAV.
        /// </summary>
        public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType) { return GetAudioClip(); }
        public void Dispose() { }
    }
}
