// Stands in for the Unity engine: WWW and WWWForm make real HTTP requests with .NET's HttpClient
// through the proxy that http_proxy names; AndroidJavaClass stands for the Java bridge, which has
// no Java VM here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        public string error;
        byte[] _bytes = new byte[0];
        Task _request;

        public WWW(string url) : this(url, null, null) { }

        public WWW(string url, WWWForm form) : this(url, form.data, null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            _request = Task.Run(() => Send(url, postData, headers));
        }

        async Task Send(string url, byte[] postData, Dictionary<string, string> headers)
        {
            string proxy = Environment.GetEnvironmentVariable("http_proxy");
            if (string.IsNullOrEmpty(proxy))
            {
                // This machine reaches no outside server: without the proxy there is no network.
                error = "No network: http_proxy is not set";
                return;
            }
            try
            {
                using (HttpClient client = new HttpClient(new HttpClientHandler { Proxy = new WebProxy(proxy), UseProxy = true }))
                {
                    client.Timeout = TimeSpan.FromSeconds(10);
                    HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
                    if (postData != null)
                    {
                        request.Content = new ByteArrayContent(postData);
                        request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                    }
                    foreach (KeyValuePair<string, string> h in headers ?? new Dictionary<string, string>())
                        request.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    HttpResponseMessage response = await client.SendAsync(request);
                    _bytes = await response.Content.ReadAsByteArrayAsync();
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        public string text { get { return Encoding.UTF8.GetString(_bytes); } }

        /// <summary>Sized from the PNG header; no pixels are decoded, as nothing draws them.</summary>
        public Texture2D texture
        {
            get { return _bytes.Length < 24 ? new Texture2D(8, 8) : new Texture2D(BigEndian(16), BigEndian(20)); }
        }

        int BigEndian(int at) { return _bytes[at] << 24 | _bytes[at + 1] << 16 | _bytes[at + 2] << 8 | _bytes[at + 3]; }

        internal void Wait() { _request.Wait(); }

        public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
    }

    public class WWWForm
    {
        List<KeyValuePair<string, string>> _fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { _fields.Add(new KeyValuePair<string, string>(fieldName, value)); }

        public byte[] data
        {
            get { return Encoding.UTF8.GetBytes(string.Join("&", _fields.Select(f => WWW.EscapeURL(f.Key) + "=" + WWW.EscapeURL(f.Value)))); }
        }
    }

    public class AndroidJavaObject { }

    public class AndroidJavaClass : AndroidJavaObject
    {
        /// <summary>There is no Java VM here: the class is not found, as on a device without it.</summary>
        public AndroidJavaClass(string className)
        {
            Console.WriteLine("AndroidJavaClass " + className + ": no Java VM");
            throw new Exception("java.lang.ClassNotFoundException: " + className);
        }

        public T GetStatic<T>(string fieldName) { throw new NotSupportedException(); }

        public void CallStatic(string methodName, params object[] args) { throw new NotSupportedException(); }
    }
}
