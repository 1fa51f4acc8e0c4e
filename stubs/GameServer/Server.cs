// Game-server stand-in: answers the client's RJ256-encrypted JSON requests (<url>/<area>/<Name>API.php) over HTTP on 127.0.0.1 from the store, and its asset bundle downloads (<url>/<path>.pack).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using EncryptDecrypt;
using LitJson;

namespace GameServer
{
    public class Server
    {
        readonly Store store;
        HttpListener listener;
        Thread thread;
        readonly Endpoints endpoints;

        // dataDir: the folder where the players are kept between runs (game-server-store.json); null keeps them in memory only.
        public Server(string dataDir = null)
        {
            store = new Store(dataDir);
            endpoints = new Endpoints(store);
        }

        // The address to give the client as WebApiController.DomainUrl, e.g. http://127.0.0.1:40123
        public string Url { get; private set; }

        // RESULT.CODE of every reply: 200 is normal; a test may set another (900 maintenance with ResultMessage "start,end", 500, ...).
        public int ResultCode { get; set; } = 200;
        public string ResultMessage { get; set; } = "";

        // RESULT.APP_VERSION; null gives back the APP_VERSION the client last sent, so versions agree.
        public string AppVersion { get; set; }
        string lastAppVersion = "";

        public void Start()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port;
            endpoints.Host = "127.0.0.1:" + port;
            listener = new HttpListener();
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true, Name = "GameServer" };
            thread.Start();
        }

        public void Stop()
        {
            listener?.Stop();
            listener?.Close();
            listener = null;
        }

        void Serve()
        {
            var l = listener;
            while (l.IsListening)
            {
                HttpListenerContext context;
                try { context = l.GetContext(); }
                catch (Exception) { return; }
                try
                {
                    string body;
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
                    string file = Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/');
                    if (file.EndsWith(".pack"))
                    {
                        var pack = Pack(file);
                        Send(context, pack == null ? 404 : 200, pack ?? new byte[0]);
                        continue;
                    }
                    string name = Path.GetFileName(file);
                    if (name.EndsWith("API.php")) name = name.Substring(0, name.Length - "API.php".Length);
                    Send(context, 200, Encoding.UTF8.GetBytes(new EncryptDecrypt256().EncryptRJ256(Answer(name, body))));
                }
                catch (Exception e) { Console.WriteLine("GameServer: " + e.Message); }
            }
        }

        static void Send(HttpListenerContext context, int code, byte[] bytes)
        {
            context.Response.StatusCode = code;
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        // The game's art is absent: a bundle of L_ASSET_BUNDLE_LIST (asked for at its ASSET_BUNDLE_PATH) is a placeholder file
        // that says what type its assets are (its HOLDS, e.g. "GameObject; AudioClip Stage_1", else GameObject); null for others.
        public byte[] Pack(string file)
        {
            foreach (var row in Wire.Items(store.Master("L_ASSET_BUNDLE_LIST")))
                if ((Wire.Str(row, "ASSET_BUNDLE_PATH") ?? Wire.Str(row, "ASSET_BUNDLE_NAME") + ".pack") == file)
                    return Encoding.UTF8.GetBytes(Wire.Str(row, "HOLDS") ?? "GameObject");
            return null;
        }

        // The body is a JSON string holding the Base64 of the encrypted request object; gives the plain reply JSON.
        public string Answer(string name, string body)
        {
            body = body.Trim();
            if (body.StartsWith("\"")) body = body.Trim('"').Replace("\\/", "/");
            lock (store)
            {
                store.Load();
                JsonData reply;
                try
                {
                    var args = JsonMapper.ToObject(new EncryptDecrypt256().DecryptRJ256(body));
                    reply = Reply(name, args);
                }
                catch (Exception e)
                {
                    Console.WriteLine("GameServer: " + name + " failed: " + e);
                    reply = new JsonData();
                    reply["RESULT"] = Result(500, e.Message);
                }
                store.Save();
                return Wire.Json(reply);
            }
        }

        JsonData Result(int code, string message)
        {
            var r = new JsonData();
            r["CODE"] = code;
            r["MESSAGE"] = message;
            r["APP_VERSION"] = AppVersion ?? lastAppVersion;
            return r;
        }

        // Every member of the endpoint's response class: the handler's value, else RESULT, else the player's table or the master
        // table of that name, else the request's own value of that name, else a plain default ([] for a list).
        JsonData Reply(string name, JsonData args)
        {
            if (Wire.Get(args, "APP_VERSION") != null) lastAppVersion = Wire.Str(args, "APP_VERSION");
            var user = store.User(Wire.Int(args, "USER_ID"));
            var values = new JsonData();
            values.SetJsonType(JsonType.Object);
            bool fromStore = true;
            // With another result code set (maintenance, error) the request changes nothing; the address is still given.
            if (ResultCode == 200 || name == "GetDomainServer") user = endpoints.Handle(name, args, user, values, ref fromStore);

            var reply = new JsonData();
            reply.SetJsonType(JsonType.Object);
            var type = Wire.FindType(name + "APIResponse");
            if (type == null)
            {
                foreach (string k in values.Keys) reply[k] = values[k];
                reply["RESULT"] = Result(ResultCode, ResultMessage);
                return reply;
            }
            foreach (var p in type.GetProperties())
            {
                if (!p.CanWrite || p.GetIndexParameters().Length > 0) continue;
                JsonData v = Wire.Get(values, p.Name);
                if (v == null && p.PropertyType.Name == "RESULT") v = Result(ResultCode, ResultMessage);
                if (v == null && fromStore) v = Wire.Get(user, p.Name) ?? store.Master(p.Name) ?? Wire.Get(args, p.Name);
                reply[p.Name] = Wire.Shape(v, p.PropertyType);
            }
            return reply;
        }
    }
}
