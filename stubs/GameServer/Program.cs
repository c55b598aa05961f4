// Stand-in for the game server: a plain console program on 127.0.0.1 that serves the client's
// HTTP files and calls (url list, version, notice, server list, token check, account calls, replay
// lists) and its game and battle sockets, answering each request with the packet head the client
// waits for, filled from the request and from what this player sent before. It holds no game
// rules; a purchase it is asked to confirm stays unpaid.
//
// Start: dotnet run --project stubs/GameServer [-- <httpPort>] [--data <dir>]
// Settings: gameserver.json beside the program (ports, notice, the guilds' boss); a new player's state:
// newplayer.json beside it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
    public class Settings
    {
        public int HttpPort = 18600;
        public int[] GamePorts = { 18601, 18602 };
        public int BattlePort = 18603;
        public int TimeZone = 8;
        public int ClientVersion = 8;
        public string Notice = string.Empty;
        /// <summary>The boss a guild gets (an id of the client's GuildBossIdConfig) and its health.</summary>
        public int GuildBossId, GuildBossHp;
        /// <summary>Gift codes: code -> the rewards it gives ({rewardId, rewardNum} each), once a player.</summary>
        public JsonObject GiftCodes = new JsonObject();
        public string DataDir;
        public string Dir = AppContext.BaseDirectory;

        public string Base { get { return "http://127.0.0.1:" + HttpPort; } }

        public static Settings Load(string[] args)
        {
            Settings s = new Settings();
            string file = Path.Combine(s.Dir, "gameserver.json");
            if (File.Exists(file))
            {
                JsonObject j = JsonNode.Parse(File.ReadAllText(file)).AsObject();
                if (j["httpPort"] != null) s.HttpPort = (int)j["httpPort"];
                if (j["gamePorts"] != null)
                {
                    JsonArray a = j["gamePorts"].AsArray();
                    s.GamePorts = new int[a.Count];
                    for (int i = 0; i < a.Count; i++) s.GamePorts[i] = (int)a[i];
                }
                if (j["battlePort"] != null) s.BattlePort = (int)j["battlePort"];
                if (j["timezone"] != null) s.TimeZone = (int)j["timezone"];
                if (j["clientVersion"] != null) s.ClientVersion = (int)j["clientVersion"];
                if (j["notice"] != null) s.Notice = (string)j["notice"];
                if (j["guildBoss"] != null)
                {
                    s.GuildBossId = (int)j["guildBoss"]["bossId"];
                    s.GuildBossHp = (int)j["guildBoss"]["bossHp"];
                }
                if (j["giftCodes"] != null) s.GiftCodes = j["giftCodes"].AsObject();
            }
            for (int i = 0; i < args.Length; i++)
            {
                int port;
                if (args[i] == "--data" && i + 1 < args.Length)
                {
                    s.DataDir = args[++i];
                }
                else if (int.TryParse(args[i], out port))
                {
                    // One port given: the game sockets and the battle socket take the next ones.
                    s.HttpPort = port;
                    s.GamePorts = new[] { port + 1, port + 2 };
                    s.BattlePort = port + 3;
                }
            }
            return s;
        }
    }

    public static class Program
    {
        public static Settings Settings;
        public static Store Store;

        public static int Main(string[] args)
        {
            Settings = Settings.Load(args);
            Store = new Store(Path.Combine(Settings.Dir, "newplayer.json"), Settings.DataDir);

            HttpListener http = new HttpListener();
            http.Prefixes.Add(Settings.Base + "/");
            http.Start();
            new Thread(() => Http.Serve(http)) { IsBackground = true }.Start();

            foreach (int port in Settings.GamePorts)
            {
                Listen(port, false);
            }
            Listen(Settings.BattlePort, true);

            Console.WriteLine("GameServer: http {0}/urls.txt, game sockets 127.0.0.1:{1}, battle socket 127.0.0.1:{2}",
                Settings.Base, string.Join(",", Settings.GamePorts), Settings.BattlePort);

            ManualResetEvent quit = new ManualResetEvent(false);
            Console.CancelKeyPress += (o, e) => { e.Cancel = true; quit.Set(); };
            AppDomain.CurrentDomain.ProcessExit += (o, e) => quit.Set();
            quit.WaitOne();
            http.Stop();
            return 0;
        }

        static void Listen(int port, bool battle)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    Session session = new Session(client, battle);
                    new Thread(session.Run) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }
    }

    /// <summary>
    /// The HTTP side: the files and calls the client fetches with WWW / HttpDownloader.
    /// </summary>
    public static class Http
    {
        public static void Serve(HttpListener http)
        {
            while (http.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = http.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Handle(ctx);
                }
                catch (Exception e)
                {
                    Console.WriteLine("http error: " + e);
                    ctx.Response.StatusCode = 500;
                }
                ctx.Response.Close();
            }
        }

        static void Handle(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath;
            Dictionary<string, string> form = Form(ctx.Request);
            Console.WriteLine("http {0} {1}", ctx.Request.HttpMethod, path);
            Settings s = Program.Settings;
            string text = null;
            switch (path)
            {
            case "/urls.txt":
                // Startup.GetUrls reads "key=value" lines split by CRLF.
                text = "ServersUrl=" + s.Base + "/serverlist\r\n" +
                       "NoticeUrl=" + s.Base + "/notice\r\n" +
                       "ClientUpdateUrl=" + s.Base + "/version\r\n" +
                       "RecordListURL=" + s.Base + "/records\r\n" +
                       "RecordInfoURL=" + s.Base + "/record\r\n" +
                       "UpdateApkURL=" + s.Base + "/client\r\n";
                break;
            case "/serverlist":
                {
                    JsonArray list = new JsonArray();
                    for (int i = 0; i < s.GamePorts.Length; i++)
                    {
                        list.Add(new JsonObject
                        {
                            ["serverId"] = i + 1,
                            ["serverName"] = "Local " + (i + 1),
                            ["serverHost"] = "127.0.0.1",
                            ["serverPort"] = s.GamePorts[i],
                            ["serverWeight"] = s.GamePorts.Length - i,
                            ["serverPlayerNum"] = 0,
                        });
                    }
                    text = list.ToJsonString();
                }
                break;
            case "/notice":
                text = new JsonObject { ["result"] = string.IsNullOrEmpty(s.Notice) ? 0 : 1, ["notice"] = s.Notice }.ToJsonString();
                break;
            case "/version":
                // Nothing to download: the client's version is the current one.
                text = new JsonObject { ["result"] = 0, ["version"] = s.ClientVersion, ["minVersion"] = s.ClientVersion, ["resVersion"] = 0 }.ToJsonString();
                break;
            case "/webapi/verify":
                text = Result(Program.Store.CheckToken(Get(form, "token"), Get(form, "accountId")) ? 0 : 1);
                break;
            case "/webapi/register":
                text = Program.Store.Register(Get(form, "account"), Get(form, "passwd")).ToJsonString();
                break;
            case "/webapi/login":
                text = Program.Store.Login(Get(form, "account"), Get(form, "passwd")).ToJsonString();
                break;
            case "/records":
                // The battles played here to their end (Battle); no friends' battles (fvf=1).
                text = new JsonObject { ["result"] = 0, ["data"] = Battle.RecordList(Get(form, "fvf") == "1") }.ToJsonString();
                break;
            case "/record":
                {
                    // A replay file: the battle's messages as they were sent.
                    byte[] record = Battle.RecordOf(Get(form, "name"));
                    if (record == null)
                    {
                        break;
                    }
                    ctx.Response.ContentType = "application/octet-stream";
                    ctx.Response.OutputStream.Write(record, 0, record.Length);
                    return;
                }
            default:
                if (path.StartsWith("/webapi/"))
                {
                    // SMS binding and password recovery are a sign-in service that is not rebuilt.
                    text = Result(-1);
                }
                break;
            }
            if (text == null)
            {
                ctx.Response.StatusCode = 404;
                return;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            ctx.Response.ContentType = path.EndsWith(".txt") ? "text/plain" : "application/json";
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        static string Result(int result)
        {
            return new JsonObject { ["result"] = result }.ToJsonString();
        }

        static string Get(Dictionary<string, string> form, string key)
        {
            string v;
            return form.TryGetValue(key, out v) ? v : null;
        }

        /// <summary>
        /// Query and posted form fields (url-encoded or multipart).
        /// </summary>
        static Dictionary<string, string> Form(HttpListenerRequest req)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            AddPairs(d, req.Url.Query.TrimStart('?'));
            if (!req.HasEntityBody)
            {
                return d;
            }
            string body;
            using (StreamReader r = new StreamReader(req.InputStream, Encoding.UTF8))
            {
                body = r.ReadToEnd();
            }
            string type = req.ContentType ?? string.Empty;
            int b = type.IndexOf("boundary=", StringComparison.Ordinal);
            if (type.StartsWith("multipart/form-data") && b >= 0)
            {
                string boundary = "--" + type.Substring(b + 9).Trim('"');
                foreach (string part in body.Split(boundary))
                {
                    int n = part.IndexOf("name=\"", StringComparison.Ordinal);
                    int v = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                    if (n < 0 || v < 0) continue;
                    n += 6;
                    string name = part.Substring(n, part.IndexOf('"', n) - n);
                    string value = part.Substring(v + 4);
                    if (value.EndsWith("\r\n")) value = value.Substring(0, value.Length - 2);
                    d[name] = value;
                }
            }
            else
            {
                AddPairs(d, body);
            }
            return d;
        }

        static void AddPairs(Dictionary<string, string> d, string text)
        {
            foreach (string pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                string k = Uri.UnescapeDataString((eq < 0 ? pair : pair.Substring(0, eq)).Replace('+', ' '));
                string v = eq < 0 ? string.Empty : Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
                d[k] = v;
            }
        }
    }
}
