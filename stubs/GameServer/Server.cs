/*
 * Stand-in for the game's HTTP server: an HttpListener that takes the client's POSTs (reached
 * through HTTP_PROXY with the code's own addresses), reads service/action/params from the form
 * body (or from the JSON body HttpSender posts) and answers each action from one in-memory player.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public class Server : IDisposable
    {
        private readonly PlayerState m_player;
        private readonly Actions m_actions;
        private HttpListener m_listener;
        private Thread m_thread;

        /// <summary>
        /// Loads the player from playerJsonPath, else player.json beside the assembly, else
        /// stubs/GameServer/player.json found walking up from the current directory.
        /// </summary>
        public Server(string playerJsonPath = null)
        {
            m_player = PlayerState.Load(playerJsonPath ?? FindPlayerJson());
            m_actions = new Actions(m_player);
        }

        public PlayerState Player
        {
            get { return m_player; }
        }

        /// <summary>
        /// Starts listening; port 0 picks a free loopback port. Returns the port.
        /// </summary>
        public int Start(int port = 0)
        {
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            foreach (string prefix in new[] { "http://+:{0}/", "http://127.0.0.1:{0}/", "http://localhost:{0}/" })
            {
                HttpListener listener = new HttpListener();
                listener.Prefixes.Add(string.Format(prefix, port));
                try
                {
                    listener.Start();
                    m_listener = listener;
                    break;
                }
                catch (HttpListenerException)
                {
                    listener.Close();
                }
            }
            if (m_listener == null)
            {
                throw new InvalidOperationException("cannot listen on port " + port);
            }
            m_thread = new Thread(Listen) { IsBackground = true, Name = "GameServer" };
            m_thread.Start();
            return port;
        }

        public void Dispose()
        {
            if (m_listener != null)
            {
                m_listener.Close();
                m_listener = null;
            }
        }

        private void Listen()
        {
            HttpListener listener = m_listener;
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Answer(context);
                }
                catch (Exception e)
                {
                    Console.WriteLine("GameServer: " + e.Message);
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string body;
            using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            string service = string.Empty;
            string action = string.Empty;
            JToken param = null;
            if (body.TrimStart().StartsWith("{"))
            {
                // HttpSender: {"service":..,"action":..,"params":"<json>","from":..}
                JObject request = JObject.Parse(body);
                service = (string)request["service"] ?? string.Empty;
                action = (string)request["action"] ?? string.Empty;
                param = request["params"];
            }
            else
            {
                Dictionary<string, string> form = ParseForm(body);
                form.TryGetValue("service", out service);
                form.TryGetValue("action", out action);
                string text;
                if (form.TryGetValue("params", out text))
                {
                    param = text;
                }
            }
            if (param != null && param.Type == JTokenType.String)
            {
                string text = (string)param;
                param = text.Trim().StartsWith("{") ? JObject.Parse(text) : null;
            }
            JObject reply;
            lock (m_player)
            {
                reply = m_actions.Dispatch(service ?? string.Empty, action ?? string.Empty, param as JObject ?? new JObject());
            }
            byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(reply,
                new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii }));
            context.Response.StatusCode = 200;
            context.Response.ContentType = "text/html; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.OutputStream.Close();
        }

        /// <summary>
        /// application/x-www-form-urlencoded, whatever Content-Type came with it.
        /// </summary>
        private static Dictionary<string, string> ParseForm(string body)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (string pair in body.Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                {
                    form[Decode(pair.Substring(0, eq))] = Decode(pair.Substring(eq + 1));
                }
            }
            return form;
        }

        private static string Decode(string text)
        {
            return Uri.UnescapeDataString(text.Replace('+', ' '));
        }

        private static string FindPlayerJson()
        {
            return FindFile(string.Empty, Path.Combine("stubs", "GameServer"), "player.json");
        }

        /// <summary>
        /// A data file: besideFolder/name beside the assembly, else upFolder/name in the current directory
        /// or the nearest folder above it that has one.
        /// </summary>
        internal static string FindFile(string besideFolder, string upFolder, string name)
        {
            string beside = Path.Combine(AppContext.BaseDirectory, besideFolder, name);
            if (File.Exists(beside))
            {
                return beside;
            }
            for (DirectoryInfo dir = new DirectoryInfo(Environment.CurrentDirectory); dir != null; dir = dir.Parent)
            {
                string path = Path.Combine(dir.FullName, upFolder, name);
                if (File.Exists(path))
                {
                    return path;
                }
            }
            throw new FileNotFoundException(name + " not found");
        }
    }
}
