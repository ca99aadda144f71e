// Stand-in for the Unity engine: UnityWebRequest doing real HTTP with HttpWebRequest on a pool thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace UnityEngine.Networking
{
    public class UploadHandler : IDisposable
    {
        public byte[] data { get; protected set; }
        public string contentType { get; set; }
        public void Dispose() { }
    }
    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { this.data = data; }
    }

    public class DownloadHandler : IDisposable
    {
        internal byte[] body;
        public byte[] data { get { return body; } }
        /// <summary>
        /// This always decodes as UTF-8. Unity takes the encoding from the charset in the reply's
        /// Content-Type and falls back to UTF-8.
        /// </summary>
        public string text { get { return body == null ? null : Encoding.UTF8.GetString(body); } }
        public void Dispose() { }
    }
    public sealed class DownloadHandlerBuffer : DownloadHandler { }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class UnityWebRequest : IDisposable
    {
        readonly Dictionary<string, string> requestHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        UnityWebRequestAsyncOperation operation;
        volatile HttpWebRequest running;

        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
            : this(url, method) { this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler; }

        public string url { get; set; }
        public string method { get; set; }
        public int timeout { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get { return responseCode >= 400; } }
        public bool isDone { get { return operation != null && operation.isDone; } }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, "GET", new DownloadHandlerBuffer(), null); }
        public static UnityWebRequest Delete(string uri) { return new UnityWebRequest(uri, "DELETE"); }
        public static UnityWebRequest Put(string uri, string bodyData)
        {
            return new UnityWebRequest(uri, "PUT", new DownloadHandlerBuffer(), new UploadHandlerRaw(Encoding.UTF8.GetBytes(bodyData)) { contentType = "application/octet-stream" });
        }
        /// <summary>
        /// This stub sends postData as given. Unity's Post(string, string) URL-escapes the string
        /// before turning it into UTF-8 bytes.
        /// </summary>
        public static UnityWebRequest Post(string uri, string postData)
        {
            var data = Encoding.UTF8.GetBytes(postData ?? "");
            return new UnityWebRequest(uri, "POST", new DownloadHandlerBuffer(), new UploadHandlerRaw(data) { contentType = "application/x-www-form-urlencoded" });
        }

        public void SetRequestHeader(string name, string value) { requestHeaders[name] = value; }

        // Returns at once; the request runs on a pool thread and the operation is done when the reply is in.
        public AsyncOperation Send() { return SendWebRequest(); }
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (operation != null) return operation;
            operation = new UnityWebRequestAsyncOperation { webRequest = this };
            ThreadPool.QueueUserWorkItem(_ => Run());
            return operation;
        }

        public void Abort() { var r = running; if (r != null) r.Abort(); }
        public void Dispose() { Abort(); }

        void Run()
        {
            try
            {
                var req = (HttpWebRequest)WebRequest.Create(url);
                running = req;
                req.Method = method;
                req.Proxy = null;
                req.Timeout = req.ReadWriteTimeout = timeout > 0 ? timeout * 1000 : Timeout.Infinite;
                foreach (var h in requestHeaders)
                {
                    if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) req.ContentType = h.Value;
                    else if (string.Equals(h.Key, "Accept", StringComparison.OrdinalIgnoreCase)) req.Accept = h.Value;
                    else if (string.Equals(h.Key, "User-Agent", StringComparison.OrdinalIgnoreCase)) req.UserAgent = h.Value;
                    else req.Headers[h.Key] = h.Value;
                }
                var body = uploadHandler == null ? null : uploadHandler.data;
                if (body != null)
                {
                    if (req.ContentType == null) req.ContentType = uploadHandler.contentType;
                    req.ContentLength = body.Length;
                    using (var s = req.GetRequestStream()) s.Write(body, 0, body.Length);
                }
                HttpWebResponse resp;
                try { resp = (HttpWebResponse)req.GetResponse(); }
                catch (WebException e)
                {
                    resp = e.Response as HttpWebResponse;
                    if (resp == null) throw;
                }
                using (resp)
                {
                    responseCode = (long)resp.StatusCode;
                    var ms = new MemoryStream();
                    using (var s = resp.GetResponseStream())
                    {
                        var buf = new byte[8192];
                        int n;
                        while ((n = s.Read(buf, 0, buf.Length)) > 0) ms.Write(buf, 0, n);
                    }
                    if (downloadHandler != null) downloadHandler.body = ms.ToArray();
                    if (responseCode >= 400) error = "HTTP/1.1 " + responseCode + " " + resp.StatusDescription;
                }
            }
            catch (Exception e)
            {
                isNetworkError = true;
                var we = e as WebException;
                error = we != null && we.Status == WebExceptionStatus.Timeout ? "Request timeout"
                    : we != null && we.Status == WebExceptionStatus.ConnectFailure ? "Cannot connect to destination host" : e.Message;
            }
            finally
            {
                running = null;
                // The pool thread sets done as soon as the reply is read, so isDone, responseCode
                // and the downloaded data can change in the middle of a frame. Unity updates a
                // request's state on the main thread.
                operation.done = true;
            }
        }
    }
}
