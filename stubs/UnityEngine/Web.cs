// Stand-in for the Unity engine's WWW and WWWForm. The request is made when the WWW is built and
// is done when the constructor returns. file:// reads a file; http(s) reaches loopback hosts only,
// and any other host fails at once, as on an offline device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        internal readonly List<KeyValuePair<string, byte[]>> binaries = new List<KeyValuePair<string, byte[]>>();

        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        public void AddBinaryData(string fieldName, byte[] contents) { binaries.Add(new KeyValuePair<string, byte[]>(fieldName, contents)); }

        /// <summary>The body this form posts.</summary>
        public byte[] data { get { return Content().ReadAsByteArrayAsync().Result; } }

        internal HttpContent Content()
        {
            if (binaries.Count == 0) return new FormUrlEncodedContent(fields);
            MultipartFormDataContent content = new MultipartFormDataContent();
            foreach (KeyValuePair<string, string> f in fields) content.Add(new StringContent(f.Value), f.Key);
            foreach (KeyValuePair<string, byte[]> b in binaries) content.Add(new ByteArrayContent(b.Value), b.Key, b.Key);
            return content;
        }
    }

    public class WWW : IDisposable
    {
        /// <summary>
        /// Requests give up after ten seconds, and the exception's message lands in error; Unity's
        /// WWW has no such time limit.
        /// </summary>
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public readonly string url;
        /// <summary>The form this request posted, kept as the stand-in's record.</summary>
        public readonly WWWForm form;
        public string error;
        public byte[] bytes = new byte[0];

        public WWW(string url) : this(url, null) { }

        public WWW(string url, WWWForm form)
        {
            this.url = url;
            this.form = form;
            try { Fetch(); }
            catch (Exception e) { error = e.Message; }
        }

        public bool isDone { get { return true; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        public Texture2D texture { get { return Texture2D.FromBytes(bytes, url); } }

        /// <summary>
        /// Does nothing in this stub; Unity's Dispose also aborts a request that is still running,
        /// and here none ever is.
        /// </summary>
        public void Dispose() { }

        void Fetch()
        {
            if (url.StartsWith("file://"))
            {
                string path = url.Substring("file://".Length);
                if (File.Exists(path)) bytes = File.ReadAllBytes(path);
                else error = "Couldn't open file " + path;
                return;
            }
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || (uri.Scheme != "http" && uri.Scheme != "https"))
            {
                error = "Bad URL: " + url;
                return;
            }
            if (!uri.IsLoopback)
            {
                error = "Cannot resolve destination host " + uri.Host;
                return;
            }
            HttpRequestMessage request = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, uri);
            if (form != null) request.Content = form.Content();
            using (HttpResponseMessage response = client.Send(request))
            {
                bytes = response.Content.ReadAsByteArrayAsync().Result;
                if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
        }
    }
}
