// Stand-in for the product's back end on this machine (see README, "Stand-ins"): collects the statistics that
// ValneRio posts to .../lead/collect/batch and serves files from a folder (update.xml and packages for the Updater).
// Requests arrive proxy-style (http_proxy=http://127.0.0.1:<port>), https ones as CONNECT tunnels that TlsFront decrypts
// (run with XDG_CONFIG_HOME set as for stubs/Server/loopback-tls.sh). Usage: Server.exe <port> [folder]
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Net;
using System.Text;
using ValneRio.Utils;

namespace Server
{
    class Program
    {
        static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            string folder = Path.GetFullPath(args.Length > 1 ? args[1] : ".");
            HttpListener listener = new HttpListener();
            int inner = TlsFront.FreePort();
            listener.Prefixes.Add(string.Format("http://+:{0}/", inner));
            listener.Start();
            TlsFront.Start(port, inner);
            Console.WriteLine("Server listening on port {0}, serving files from {1}", port, folder);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Handle(context, folder);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("error: " + ex.Message);
                    Answer(context, 400, JsonConvert.SerializeObject(new { status_code = 400, error = ex.Message }));
                }
            }
        }

        static void Handle(HttpListenerContext context, string folder)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath;
            if (request.HttpMethod == "POST" && path.EndsWith("/lead/collect/batch"))
            {
                string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
                JObject post = JObject.Parse(body);
                string sign = (string)post["sign"], data = (string)post["data"];
                if (sign == null || data == null || !HttpRequest.VerifySign(data, sign.ToLowerInvariant()))
                {
                    Console.WriteLine("rejected a batch: wrong sign");
                    Answer(context, 403, JsonConvert.SerializeObject(new { status_code = 403, error = "wrong sign" }));
                    return;
                }
                // A CollectBatchInfo; read as JSON since OperatorInfo has no constructor a reader can pick.
                JArray infos = (JArray)JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(data)))["collect_infos"];
                Console.WriteLine("batch of {0} record(s)", infos.Count);
                foreach (JToken info in infos)
                    Print(info);
                Answer(context, 200, JsonConvert.SerializeObject(new { status_code = 200, count = infos.Count }));
            }
            else if (request.HttpMethod == "GET")
            {
                string file = Path.Combine(folder, Path.GetFileName(path));
                Console.WriteLine("GET {0} -> {1}", request.Url, File.Exists(file) ? file : "404");
                if (File.Exists(file))
                    Answer(context, 200, File.ReadAllBytes(file));
                else
                    Answer(context, 404, JsonConvert.SerializeObject(new { status_code = 404, error = "not found" }));
            }
            else
            {
                Answer(context, 404, JsonConvert.SerializeObject(new { status_code = 404, error = "not found" }));
            }
        }

        static void Print(JToken info)
        {
            JObject op = info["operator_info"] as JObject, soft = info["soft_info"] as JObject, user = info["user_info"] as JObject;
            Console.WriteLine("  [{0}] modules={1} data={2} comment={3} ext={4}/{5}/{6} time={7}", op?["type"], op?["modules"],
                op?["data"], op?["comment"], op?["ext1"], op?["ext2"], op?["ext3"], op?["time_stamp"]);
            Console.WriteLine("      soft={0} {1} user={2} {3} tenant={4} {5} mobile={6} guid={7}", soft?["soft_name"], soft?["soft_version"],
                user?["user_id"], user?["user_name"], user?["tenant_id"], user?["tenant_name"], user?["mobile"], info["guid"]);
        }

        static void Answer(HttpListenerContext context, int status, string json)
        {
            context.Response.ContentType = "application/json; charset=utf-8";
            Answer(context, status, Encoding.UTF8.GetBytes(json));
        }

        static void Answer(HttpListenerContext context, int status, byte[] body)
        {
            context.Response.StatusCode = status;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
