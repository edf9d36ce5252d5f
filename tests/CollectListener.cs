using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace Tests
{
    // The test's own loopback server: every request of the process (and of the programs it starts) reaches it through
    // the proxy setting; it keeps what was sent and answers with Status.
    public sealed class CollectListener : IDisposable
    {
        // Url is the request target as sent: a request through a TLS tunnel names only its path, a plain one through the
        // proxy names the whole http address.
        public class Received { public string Method, Url, Body; }

        public readonly BlockingCollection<Received> Requests = new BlockingCollection<Received>();
        public int Status = 200;
        readonly HttpListener listener = new HttpListener();
        readonly TcpListener front;

        public CollectListener()
        {
            string proxy = Environment.GetEnvironmentVariable("http_proxy") ?? "http://127.0.0.1:18080";
            int port = new Uri(proxy).Port;
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port + "/");
            int inner = Server.TlsFront.FreePort();
            listener.Prefixes.Add("http://+:" + inner + "/");
            listener.Start();
            front = Server.TlsFront.Start(port, inner);
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); } catch { return; }
                Requests.Add(new Received
                {
                    Method = context.Request.HttpMethod,
                    Url = context.Request.RawUrl,
                    Body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd()
                });
                byte[] answer = Encoding.UTF8.GetBytes("{\"ok\":true}");
                context.Response.StatusCode = Status;
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
        }

        public Received Next(int timeoutMs = 5000)
        {
            Received received;
            return Requests.TryTake(out received, timeoutMs) ? received : null;
        }

        // The records of the next batch posted to the collect address, decoded from its data; null if none came.
        public List<JObject> NextBatch(int timeoutMs = 5000)
        {
            Received received = Next(timeoutMs);
            if (received == null) return null;
            Xunit.Assert.Equal("/lead/collect/batch", received.Url); // posted over https
            string data = (string)JObject.Parse(received.Body)["data"];
            return JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(data)))["collect_infos"].Cast<JObject>().ToList();
        }

        // The records that arrive within the time given, or until done says they are enough.
        public List<JObject> RecordsWithin(int ms, Func<List<JObject>, bool> done = null)
        {
            List<JObject> records = new List<JObject>(), batch;
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while ((done == null || !done(records)) && (batch = NextBatch(Math.Max(0, (int)(end - DateTime.Now).TotalMilliseconds))) != null) records.AddRange(batch);
            return records;
        }

        public void Dispose()
        {
            front.Stop();
            listener.Close();
        }
    }

    // Runs a class's tests in the order of their names (Collect keeps static state from one test to the next).
    public class ByName : ITestCaseOrderer
    {
        public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
        {
            return testCases.OrderBy(t => t.TestMethod.Method.Name, StringComparer.Ordinal);
        }
    }
}
