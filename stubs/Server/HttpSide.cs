// Stand-in for the game's servers, HTTP side (System.Net.HttpListener on http://127.0.0.1:PORT/):
//   GET  .../ymres/android/ServerVersion.txt         the version file (LocalVersion.txt's, res/code numbers as set; never test mode)
//   GET  .../ymres/android/xmlConfig.zip             data/Config packed in DecompressTool's layout
//   GET  .../ymres/android/ALL.assetbundle           an empty bundle (the engine stand-in's zip format)
//   GET  .../ymres/android/<ResourcesUpdate.SERVER_CODE_DLL>  a bundle with the entry ResourcesUpdate reads (codeDllName) = Game.dll's bytes
//   POST .../api/users/devuceLogin                   device login (HttpLogin's form: device, appKey[, name])
//   GET  .../api/corntrade/checkTrade?orderNo=N      trade check: 200 paid (only after MarkPaid), 210 not paid, 404 unknown
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;
using LitJson;
using SharpCompress.Compressors.LZMA;

namespace Server
{
    public partial class StubServer
    {
        readonly int? resVersion;
        readonly int? codeVersion;
        readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, int[]> devices = new Dictionary<string, int[]>();
        readonly Dictionary<int, string> deviceNames = new Dictionary<int, string>();
        int nextDeviceUser = 1;
        HttpListener http;

        // Reads the configs and builds the four resource files once, at start.
        void LoadData(string dataDir)
        {
            config = new ServerConfig(Path.Combine(dataDir, "Config"));
            files["ServerVersion.txt"] = Encoding.UTF8.GetBytes(ServerVersion(Path.Combine(dataDir, "StreamingAssets", "LocalVersion.txt")));
            files["xmlConfig.zip"] = PackConfigs(Path.Combine(dataDir, "Config"));
            files["ALL.assetbundle"] = Bundle(new Dictionary<string, byte[]>());
            // ResourcesUpdate loads the code as the TextAsset named like its bundle file (codeDllName).
            string codeFile = ResourcesUpdate.SERVER_CODE_DLL.TrimStart('/');
            Dictionary<string, byte[]> code = new Dictionary<string, byte[]>();
            code[Path.GetFileNameWithoutExtension(codeFile)] = File.ReadAllBytes(typeof(RequestVO).Assembly.Location);
            files[codeFile] = Bundle(code);
        }

        // The local version file with the resource (middle) and code (last) numbers replaced; platformType
        // "10086" (the client's test mode, which skips the payment check) is never served.
        string ServerVersion(string localVersionFile)
        {
            JsonData local = JsonMapper.ToObject(File.ReadAllText(localVersionFile).Trim().TrimStart('\uFEFF'));
            string[] parts = ((string)local["version"]).Split('.');
            int res = resVersion ?? int.Parse(parts[1]) + 1;
            int code = codeVersion ?? int.Parse(parts[2]) + 1;
            JsonData v = new JsonData();
            v["version"] = parts[0] + "." + res + "." + code;
            string platform = local.ContainsKey("platformType") ? local["platformType"].ToString() : "0";
            v["platformType"] = platform == "10086" ? "0" : platform;
            v["isRelease"] = local.ContainsKey("isRelease") && local["isRelease"].IsBoolean ? (bool)local["isRelease"] : true;
            v["isRecharge"] = local.ContainsKey("isRecharge") && local["isRecharge"].IsBoolean ? (bool)local["isRecharge"] : true;
            v["ResUrl"] = "";
            return v.ToJson();
        }

        // DecompressTool's layout, one entry per file: int32 name length (chars), UTF-16LE name, int64 entry
        // length, then an LZMA-alone stream (5 property bytes, int64 unpacked size, LZMA data).
        static byte[] PackConfigs(string configDir)
        {
            MemoryStream zip = new MemoryStream();
            BinaryWriter w = new BinaryWriter(zip);
            if (Directory.Exists(configDir))
            {
                List<string> paths = new List<string>(Directory.GetFiles(configDir));
                paths.Sort(StringComparer.Ordinal);
                foreach (string path in paths)
                {
                    string name = Path.GetFileName(path);
                    byte[] raw = File.ReadAllBytes(path);
                    MemoryStream packed = new MemoryStream();
                    LzmaStream lzma = new LzmaStream(new LzmaEncoderProperties(), false, packed);
                    lzma.Write(raw, 0, raw.Length);
                    byte[] props = lzma.Properties;
                    lzma.Dispose();
                    byte[] data = packed.ToArray();
                    w.Write(name.Length);
                    w.Write(Encoding.Unicode.GetBytes(name));
                    w.Write((long)(props.Length + 8 + data.Length));
                    w.Write(props);
                    w.Write((long)raw.Length);
                    w.Write(data);
                }
            }
            w.Flush();
            return zip.ToArray();
        }

        // The engine stand-in's AssetBundle: a zip archive of named entries.
        static byte[] Bundle(Dictionary<string, byte[]> entries)
        {
            MemoryStream ms = new MemoryStream();
            using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            {
                foreach (KeyValuePair<string, byte[]> e in entries)
                {
                    using (Stream s = zip.CreateEntry(e.Key).Open()) s.Write(e.Value, 0, e.Value.Length);
                }
            }
            return ms.ToArray();
        }

        void StartHttp(int port)
        {
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            http = new HttpListener();
            http.Prefixes.Add("http://127.0.0.1:" + port + "/");
            http.Start();
            HttpPort = port;
            new Thread(HttpLoop) { IsBackground = true, Name = "stub-http" }.Start();
        }

        void StopHttp()
        {
            if (http == null) return;
            try
            {
                http.Close();
            }
            catch (Exception)
            {
            }
            http = null;
        }

        void HttpLoop()
        {
            HttpListener listener = http;
            while (running && listener != null && listener.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Serve(ctx);
                }
                catch (Exception e)
                {
                    Report("http error " + e.Message);
                    try
                    {
                        ctx.Response.StatusCode = 500;
                        ctx.Response.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        void Serve(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath;
            string[] segments = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            string last = segments.Length == 0 ? "" : segments[segments.Length - 1];
            Report("http " + ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery);
            byte[] body;
            if (path.Contains("/ymres/android/") && files.TryGetValue(last, out body))
            {
                Answer(ctx, 200, last.EndsWith(".txt") ? "text/plain; charset=utf-8" : "application/octet-stream", body);
            }
            else if (last == "devuceLogin" && ctx.Request.HttpMethod == "POST")
            {
                string form;
                using (StreamReader r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) form = r.ReadToEnd();
                AnswerJson(ctx, DeviceLogin(HttpUtility.ParseQueryString(form)));
            }
            else if (last == "checkTrade")
            {
                AnswerJson(ctx, CheckTrade(ctx.Request.QueryString["orderNo"]));
            }
            else
            {
                Answer(ctx, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
            }
        }

        // {"code":200,"user":{"device","appKey","userId","nickname"}}: the same device and app key always get
        // the same userId; a sign-up (a "name" field) makes the user, a plain login of an unknown device gets
        // code 404. "user" is always there, because HttpLogin reads it before the code.
        JsonData DeviceLogin(NameValueCollection form)
        {
            string device = form["device"] ?? "", appKey = form["appKey"] ?? "", name = form["name"];
            JsonData answer = new JsonData();
            JsonData user = new JsonData();
            user.SetJsonType(JsonType.Object);
            answer["user"] = user;
            int[] id;
            lock (gate)
            {
                string key = device + "\n" + appKey;
                if (!devices.TryGetValue(key, out id) && name != null && device.Length > 0)
                {
                    id = new[] { nextDeviceUser++ };
                    devices[key] = id;
                    deviceNames[id[0]] = name;
                }
                if (id == null)
                {
                    answer["code"] = 404;
                    return answer;
                }
                answer["code"] = 200;
                user["device"] = device;
                user["appKey"] = appKey;
                user["userId"] = id[0];
                user["nickname"] = deviceNames[id[0]];
            }
            return answer;
        }

        // {"code","msg"}: 200 only for an order a test marked paid; ValidateManage keeps polling on the rest.
        JsonData CheckTrade(string orderNo)
        {
            JsonData answer = new JsonData();
            lock (gate)
            {
                Order o;
                if (orderNo == null || !orders.TryGetValue(orderNo, out o))
                {
                    answer["code"] = 404;
                    answer["msg"] = "no such order";
                }
                else if (o.paid)
                {
                    answer["code"] = 200;
                    answer["msg"] = "paid";
                }
                else
                {
                    answer["code"] = 210;
                    answer["msg"] = "not paid";
                }
            }
            return answer;
        }

        static void AnswerJson(HttpListenerContext ctx, JsonData json)
        {
            Answer(ctx, 200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(json.ToJson()));
        }

        static void Answer(HttpListenerContext ctx, int status, string type, byte[] body)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.Close();
        }
    }
}
