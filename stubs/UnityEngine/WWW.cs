// Stand-in for the Unity engine's WWW and WWWForm: a real HTTP GET, or a POST of the form, to the
// URL. The request is finished when the constructor returns, so `yield return www` resumes on the
// next frame.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };

        public WWW(string url)
            : this(url, null)
        {
        }

        public WWW(string url, WWWForm form)
        {
            this.url = url;
            bytes = new byte[0];
            try
            {
                HttpResponseMessage response = form == null
                    ? client.GetAsync(url).GetAwaiter().GetResult()
                    : client.PostAsync(url, new FormUrlEncodedContent(form.fields)).GetAwaiter().GetResult();
                if (response.IsSuccessStatusCode)
                {
                    bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                }
                else
                {
                    error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = (e.InnerException ?? e).Message;
            }
        }

        public string url { get; private set; }

        public string error { get; private set; }

        public byte[] bytes { get; private set; }

        public string text
        {
            get { return Encoding.UTF8.GetString(bytes); }
        }

        public bool isDone
        {
            get { return true; }
        }

        public void Dispose()
        {
        }
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }
    }
}
