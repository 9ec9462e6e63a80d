// Local stand-in for the three web servers the app calls:
//   - the update server     (GET  /service/lastVersion)
//   - the config server     (GET  /arTalbero/service/sysConfig)
//   - the activation (licence) server (POST /arService/service/qrCode/user)
// It listens on loopback (127.0.0.1) only. Update and config answers come from
// releases.json and config.json in the data folder, read on every request.
// The activation route always refuses.

using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Web;

namespace Server
{
    public class ReplacementServer : IDisposable
    {
        private static readonly JsonSerializerOptions JsonOptions =
            new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        private readonly int port;
        private readonly string dataDir;
        private readonly HttpListener listener = new HttpListener();
        private Thread loop;

        public ReplacementServer(int port, string dataDir)
        {
            this.port = port;
            this.dataDir = dataDir;
        }

        public void Start()
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            loop = new Thread(Serve) { IsBackground = true };
            loop.Start();
        }

        public void Stop()
        {
            if (listener.IsListening)
                listener.Stop();
        }

        public void Dispose()
        {
            Stop();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; } // listener stopped
                try { Handle(context); }
                catch (Exception e) { Console.WriteLine("error: " + e.Message); }
                finally { context.Response.Close(); }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            string method = context.Request.HttpMethod;
            string path = context.Request.Url.AbsolutePath;
            NameValueCollection form = new NameValueCollection();
            if (method == "POST")
            {
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    form = HttpUtility.ParseQueryString(reader.ReadToEnd());
            }
            StringBuilder log = new StringBuilder(method + " " + path);
            foreach (string key in form.AllKeys)
                log.Append(" " + key + "=" + form[key]);
            Console.WriteLine(log);

            JsonObject answer;
            if (method == "GET" && path == "/service/lastVersion")
                answer = LastVersion();
            else if (method == "GET" && path == "/arTalbero/service/sysConfig")
                answer = SysConfig();
            else if (method == "POST" && path == "/arService/service/qrCode/user")
                // Activation always refuses. The form fields (code, devicesCode) are
                // only logged above. No key is ever made, stored or accepted, and no
                // setting or input changes this answer.
                answer = new JsonObject { ["result"] = "1" };
            else
            {
                context.Response.StatusCode = 404;
                context.Response.ContentLength64 = 0;
                return;
            }

            byte[] body = Encoding.UTF8.GetBytes(answer.ToJsonString(JsonOptions));
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
        }

        private JsonObject LastVersion()
        {
            try
            {
                JsonNode newest = null;
                foreach (JsonNode release in ReadArray("releases.json"))
                {
                    if (newest == null || (int)release["versionNo"] > (int)newest["versionNo"])
                        newest = release;
                }
                JsonObject found = new JsonObject
                {
                    ["versionNo"] = (int)newest["versionNo"],
                    ["version"] = (string)newest["version"],
                    ["size"] = (string)newest["size"],
                    ["content"] = (string)newest["content"],
                    ["versionUrl"] = (string)newest["versionUrl"]
                };
                return new JsonObject { ["result"] = "0", ["object"] = found };
            }
            catch (Exception) { return new JsonObject { ["result"] = "1" }; } // missing, unreadable or empty
        }

        private JsonObject SysConfig()
        {
            try
            {
                JsonArray list = new JsonArray();
                foreach (JsonNode entry in ReadArray("config.json"))
                    list.Add(new JsonObject { ["key"] = (string)entry["key"], ["value"] = (string)entry["value"] });
                return new JsonObject { ["result"] = "0", ["object"] = list };
            }
            catch (Exception) { return new JsonObject { ["result"] = "1" }; } // missing or unreadable
        }

        private JsonArray ReadArray(string fileName)
        {
            return JsonNode.Parse(File.ReadAllText(Path.Combine(dataDir, fileName))).AsArray();
        }
    }
}
