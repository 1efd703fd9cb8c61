/*
 * Stand-in for Unity's WWW and WWWForm: a real HTTP POST of an application/x-www-form-urlencoded form
 * through HttpClient, started in the constructor. The game's server addresses stay as written; the
 * standard HTTP_PROXY environment variable points them at this machine. A coroutine that yields a WWW
 * waits until the reply is in (keepWaiting).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// Form fields in order; data is their url-encoded UTF-8 text.
    /// </summary>
    public class WWWForm
    {
        private readonly List<KeyValuePair<string, string>> m_fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            m_fields.Add(new KeyValuePair<string, string>(fieldName, value ?? string.Empty));
        }

        public byte[] data
        {
            get
            {
                StringBuilder text = new StringBuilder();
                foreach (KeyValuePair<string, string> pair in m_fields)
                {
                    if (text.Length > 0)
                    {
                        text.Append('&');
                    }
                    text.Append(WWW.EscapeURL(pair.Key)).Append('=').Append(WWW.EscapeURL(pair.Value));
                }
                return Encoding.UTF8.GetBytes(text.ToString());
            }
        }

        public Hashtable headers
        {
            get
            {
                Hashtable result = new Hashtable();
                result["Content-Type"] = WWW.FormContentType;
                return result;
            }
        }
    }

    public class WWW : CustomYieldInstruction
    {
        internal const string FormContentType = "application/x-www-form-urlencoded";

        private static HttpClient s_client;
        private static string s_clientProxy;
        private static readonly List<Task> s_pending = new List<Task>();

        private readonly Task m_task;
        private string m_text = string.Empty;
        private string m_error;

        public WWW(string url, WWWForm form)
            : this(url, form.data, form.headers)
        {
        }

        public WWW(string url, byte[] postData, Hashtable headers)
        {
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url);
            request.Content = new ByteArrayContent(postData ?? new byte[0]);
            request.Content.Headers.TryAddWithoutValidation("Content-Type", FormContentType);
            if (headers != null)
            {
                foreach (DictionaryEntry header in headers)
                {
                    string name = header.Key.ToString();
                    string value = header.Value == null ? string.Empty : header.Value.ToString();
                    if (string.Equals(name, "Content-Type", StringComparison.OrdinalIgnoreCase))
                    {
                        request.Content.Headers.Remove("Content-Type");
                        request.Content.Headers.TryAddWithoutValidation(name, value);
                    }
                    else
                    {
                        request.Headers.TryAddWithoutValidation(name, value);
                    }
                }
            }
            m_task = Send(Client, request);
            lock (s_pending)
            {
                s_pending.Add(m_task);
            }
        }

        #region Properties

        public bool isDone
        {
            get { return m_task.IsCompleted; }
        }

        /// <summary>
        /// The reply body as UTF-8; empty until done and on failure.
        /// </summary>
        public string text
        {
            get { return isDone ? m_text : string.Empty; }
        }

        /// <summary>
        /// Null after an HTTP 2xx reply, else "404 Not Found" or the failure's message.
        /// </summary>
        public string error
        {
            get { return isDone ? m_error : null; }
        }

        public override bool keepWaiting
        {
            get { return !isDone; }
        }

        #endregion

        public static string EscapeURL(string s)
        {
            return Uri.EscapeDataString(s ?? string.Empty).Replace("%20", "+");
        }

        /// <summary>
        /// For the engine's frame loop: blocks until every WWW started so far is done or the time is up.
        /// </summary>
        internal static bool WaitPending(int milliseconds)
        {
            Task[] pending;
            lock (s_pending)
            {
                s_pending.RemoveAll(task => task.IsCompleted);
                pending = s_pending.ToArray();
            }
            return pending.Length == 0 || Task.WaitAll(pending, milliseconds);
        }

        /// <summary>
        /// True while any WWW has no reply yet.
        /// </summary>
        internal static bool AnyPending
        {
            get
            {
                lock (s_pending)
                {
                    s_pending.RemoveAll(task => task.IsCompleted);
                    return s_pending.Count > 0;
                }
            }
        }

        /// <summary>
        /// One shared client; made anew when HTTP_PROXY changes (the runtime reads it only once).
        /// </summary>
        private static HttpClient Client
        {
            get
            {
                lock (s_pending)
                {
                    string proxy = Environment.GetEnvironmentVariable("HTTP_PROXY") ?? Environment.GetEnvironmentVariable("http_proxy");
                    if (s_client == null || s_clientProxy != proxy)
                    {
                        HttpClientHandler handler = new HttpClientHandler();
                        if (!string.IsNullOrEmpty(proxy))
                        {
                            handler.UseProxy = true;
                            handler.Proxy = new WebProxy(proxy);
                        }
                        s_client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(20) };
                        s_clientProxy = proxy;
                    }
                    return s_client;
                }
            }
        }

        private async Task Send(HttpClient client, HttpRequestMessage request)
        {
            try
            {
                using (HttpResponseMessage response = await client.SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        m_text = Encoding.UTF8.GetString(await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false));
                    }
                    else
                    {
                        m_error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                m_error = e.Message;
            }
        }
    }
}
