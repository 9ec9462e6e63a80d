/*
 * Stand-in for the game engine's web requests (UnityEngine: WWW, WWWForm): a real HTTP GET, or a
 * form POST, through HttpClient with a short time-out. The setting UNITY_SERVER (for example
 * http://127.0.0.1:8090) replaces the scheme and host of every request and keeps the path, so the
 * fixed addresses in the code reach the replacement server on this machine.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }
    }

    public sealed class WWW
    {
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
        private readonly Task<string[]> request;

        public WWW(string url) : this(url, null)
        {
        }

        public WWW(string url, WWWForm form)
        {
            string target = Redirect(url);
            Debug.Log("[www] " + (form == null ? "GET " : "POST ") + target);
            request = Task.Run(() => Send(target, form));
        }

        private static string Redirect(string url)
        {
            string server = Environment.GetEnvironmentVariable("UNITY_SERVER");
            return string.IsNullOrEmpty(server) ? url : new Uri(new Uri(server), new Uri(url).PathAndQuery).ToString();
        }

        private static string[] Send(string url, WWWForm form)
        {
            try
            {
                HttpRequestMessage message = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, url);
                if (form != null)
                {
                    message.Content = new FormUrlEncodedContent(form.fields);
                }
                using (HttpResponseMessage response = client.Send(message))
                {
                    string body = response.Content.ReadAsStringAsync().Result;
                    return response.IsSuccessStatusCode ? new[] { body, null } : new[] { body, (int)response.StatusCode + " " + response.ReasonPhrase };
                }
            }
            catch (Exception e)
            {
                return new[] { "", e.GetBaseException().Message };
            }
        }

        /// <summary>Waits for the answer; a coroutine that yields this resumes only when it is in.</summary>
        internal void Wait()
        {
            request.Wait();
        }

        public bool isDone
        {
            get { return request.IsCompleted; }
        }

        public string text
        {
            get { return request.Result[0]; }
        }

        public string error
        {
            get { return request.Result[1]; }
        }
    }
}
