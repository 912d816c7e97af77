// Stand-in for the Unity engine's WWW and WWWForm (Unity 4.x/5.0 API). The request completes in the
// constructor (isDone is true right away):
// - "file://path", "jar:file://path" or a plain path: the file's bytes; a missing file sets error.
// - "http://" / "https://": a real HTTP GET, or a POST of the form's fields as
//   application/x-www-form-urlencoded, after Host.UrlHostMap replaced the URL's host (System.Net.Http).
//   A status other than 2xx sets error to "<code> <reason>"; bytes/text still hold the body.
// text is the bytes as UTF-8 (a byte-order mark is dropped); assetBundle reads the bytes as an AssetBundle.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        static HttpClient client;
        byte[] m_bytes = new byte[0];
        AssetBundle m_bundle;
        bool m_bundleRead;

        public WWW(string url) : this(url, null)
        {
        }

        public WWW(string url, WWWForm form)
        {
            this.url = url;
            try
            {
                if (string.IsNullOrEmpty(url)) error = "URL is empty";
                else if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                    Http(form);
                else
                    ReadFile();
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            isDone = true;
        }

        public string url { get; private set; }

        public bool isDone { get; private set; }

        /// null on success, else what went wrong.
        public string error { get; private set; }

        public byte[] bytes { get { return m_bytes; } }

        public string text { get { return Decode(m_bytes); } }

        /// The bytes as an AssetBundle (this stand-in's zip format); null on error or when they are not one.
        public AssetBundle assetBundle
        {
            get
            {
                if (!m_bundleRead)
                {
                    m_bundleRead = true;
                    if (error == null) m_bundle = AssetBundle.FromBytes(m_bytes);
                }
                return m_bundle;
            }
        }

        public void Dispose()
        {
        }

        internal static string Decode(byte[] data)
        {
            if (data == null || data.Length == 0) return "";
            int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
            return Encoding.UTF8.GetString(data, skip, data.Length - skip);
        }

        void ReadFile()
        {
            string path = url;
            if (path.StartsWith("jar:", StringComparison.OrdinalIgnoreCase)) path = path.Substring(4);
            if (path.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) path = path.Substring(7);
            if (!File.Exists(path))
            {
                error = "Couldn't open file " + path;
                return;
            }
            m_bytes = File.ReadAllBytes(path);
        }

        void Http(WWWForm form)
        {
            if (client == null) client = new HttpClient { Timeout = TimeSpan.FromSeconds(Host.HttpTimeoutSeconds) };
            string target = Host.MapUrl(url);
            var request = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, target);
            if (form != null) request.Content = new FormUrlEncodedContent(form.fields);
            using (HttpResponseMessage response = client.Send(request))
            {
                var ms = new MemoryStream();
                using (Stream s = response.Content.ReadAsStream()) s.CopyTo(ms);
                m_bytes = ms.ToArray();
                if (!response.IsSuccessStatusCode)
                    error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
        }
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public WWWForm()
        {
        }

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
        }
    }
}
