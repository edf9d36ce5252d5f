using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using ValneRio;
using ValneRio.Model;
using ValneRio.Utils;
using Xunit;

namespace Tests
{
    // Collect and HttpRequest against the test's own listener; one class, run in name order, as Collect is static.
    [TestCaseOrderer("Tests.ByName", "Tests")]
    public class ValneRioTests : IClassFixture<CollectListener>
    {
        // The folder of the tests, the helper exe and the example (Collect starts the helper from the current folder).
        static readonly string BinDir = Path.GetDirectoryName(new Uri(typeof(ValneRioTests).Assembly.CodeBase).LocalPath);
        readonly CollectListener server;

        public ValneRioTests(CollectListener server)
        {
            this.server = server;
            // The listener fixture is shared by the whole class, so requests left over from
            // earlier tests are dropped.
            while (server.Requests.TryTake(out _)) { }
        }

        static string Type(JObject record) => (string)record["operator_info"]["type"];

        [Fact]
        public void A_NothingIsSentBeforeInit()
        {
            // Before Init, every call is dropped, even with a bucket of 1.
            Collect.SetBucket(1);
            Collect.Login("early");
            Collect.Click("m");
            Collect.Custom("T");
            Collect.Begin("b");
            Collect.End("b");
            Collect.Dump("m", "d", "t");
            Collect.Exit();
            Assert.Null(server.NextBatch(1000));
        }

        [Fact]
        public void B_LoginIsSentAtOnceSignedWithKeyDataKey()
        {
            // Init and this login stay in effect for the later tests, which expect user u1 and
            // TestSoft.
            Collect.Init("TestSoft", "2.0");
            Collect.Login("u1", "User One", "t1", "Tenant One", "555", "hello");
            CollectListener.Received post = server.Next();
            string data = (string)JObject.Parse(post.Body)["data"];
            string key = HttpRequest.SoftSign;
            // The sign is the SHA-256 hex of key + data + key, where data is the Base64 payload.
            // Case is ignored when comparing.
            string hash = string.Concat(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(key + data + key)).Select(b => b.ToString("x2")));
            Assert.Equal(hash, ((string)JObject.Parse(post.Body)["sign"]).ToLowerInvariant());

            // The data field is Base64 of UTF-8 JSON holding the collect_infos array.
            JObject record = (JObject)JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(data)))["collect_infos"].Single();
            Assert.Equal("Login", Type(record));
            Assert.Equal("hello", (string)record["operator_info"]["comment"]);
            Assert.Equal("TestSoft 2.0", record["soft_info"]["soft_name"] + " " + record["soft_info"]["soft_version"]);
            // The user_info properties come in the order the Login arguments were given.
            Assert.Equal("u1 User One t1 Tenant One 555", string.Join(" ", ((JObject)record["user_info"]).Properties().Select(p => p.Value)));
            Assert.True(Guid.TryParse((string)record["guid"], out _));
        }

        [Fact]
        public void C_ClickCustomAndEndWaitInTheBucketUntilItIsFull()
        {
            Collect.SetBucket(3);
            Collect.Click("m1", "c1");
            // Begin adds no record. End adds the Stay record, which fills the bucket of 3 and
            // sends it.
            Collect.Begin("m3");
            Collect.Custom("MyType", "m2", "d2", "e1", "e2", "e3", "c2");
            Assert.Null(server.NextBatch(700));
            Collect.End("m3", "c3");
            List<JObject> batch = server.NextBatch();
            Assert.Equal(new[] { "Click", "MyType", "Stay" }, batch.Select(Type));
            Assert.Equal(new[] { "m1", "m2", "m3" }, batch.Select(r => (string)r["operator_info"]["modules"]));
            Assert.Equal("d2 e1 e2 e3 c2", string.Join(" ", new[] { "data", "ext1", "ext2", "ext3", "comment" }.Select(f => batch[1]["operator_info"][f])));
            // All records of a batch carry one guid.
            Assert.Single(batch.Select(r => (string)r["guid"]).Distinct());
            Assert.All(batch, r => Assert.Equal("u1", (string)r["user_info"]["user_id"]));
            Assert.All(batch, r => Assert.Equal("TestSoft", (string)r["soft_info"]["soft_name"]));
        }

        [Fact]
        public void D_DumpBucketSendsWhatTheBucketHolds()
        {
            Collect.SetBucket(10);
            Collect.Click("a");
            Collect.Click("b");
            Assert.Null(server.NextBatch(700));
            Collect.DumpBucket();
            Assert.Equal(new[] { "a", "b" }, server.NextBatch().Select(r => (string)r["operator_info"]["modules"]));
            // DumpBucket leaves the bucket empty, so a second call sends nothing.
            Collect.DumpBucket();
            Assert.Null(server.NextBatch(700));
        }

        [Fact]
        public void E_EndWithoutBeginSendsNothing_BeginEndSendsTheSecondsBetween()
        {
            Collect.SetBucket(1);
            // End without a matching Begin adds no record.
            Collect.End("never");
            Assert.Null(server.NextBatch(700));
            Collect.Begin("work");
            Thread.Sleep(1100);
            Collect.End("work");
            JObject stay = server.NextBatch().Single();
            Assert.Equal("Stay", Type(stay));
            // The data is the seconds between Begin and End: 1.1 s of sleep, with room for delay
            // up to 3.
            Assert.InRange(double.Parse((string)stay["operator_info"]["data"]), 1.0, 3.0);
        }

        [Fact]
        public void F_DumpAndExitAreSentAtOnce()
        {
            // The bucket of 10 is far from full, yet Dump is sent at once.
            Collect.SetBucket(10);
            Collect.Dump("message", "payload", "text");
            JObject dump = server.NextBatch().Single();
            Assert.Equal("Dump message payload text", Type(dump) + " " + dump["operator_info"]["comment"] + " " + dump["operator_info"]["data"] + " " + dump["operator_info"]["ext1"]);
            Collect.Exit("bye");
            Collect.Wait();
            JObject exit = server.NextBatch().Single();
            Assert.Equal("Exit bye", Type(exit) + " " + exit["operator_info"]["comment"]);
        }

        [Fact]
        public void G_NewMatchingDumpFileFlushesTheBucketAndIsCollectedOnce()
        {
            // The dump monitor needs the helper in the current folder.
            Environment.CurrentDirectory = BinDir;
            string id = Guid.NewGuid().ToString("N"), dump = Path.Combine(Path.GetTempPath(), "valnerio_test_" + id + ".dmp");
            string other = Path.Combine(Path.GetTempPath(), "other_" + id + ".dmp");
            Collect.Click("held");
            Collect.StartDumpMonitor(@"^valnerio_test_\w+\.dmp$");
            try
            {
                File.WriteAllBytes(other, new byte[10]);
                // The pattern is matched against the file name, so "other_" files are ignored.
                Assert.Empty(server.RecordsWithin(1500));
                File.WriteAllBytes(dump, new byte[4096]);
                // A matching file first sends the held Click, then the Dump with the path as data
                // and the size as ext2, both under one guid.
                List<JObject> records = server.RecordsWithin(5000, r => r.Count == 2);
                Assert.Equal(new[] { "Click", "Dump" }, records.Select(Type));
                Assert.Equal(dump + " 4096", records[1]["operator_info"]["data"] + " " + records[1]["operator_info"]["ext2"]);
                Assert.Equal((string)records[0]["guid"], (string)records[1]["guid"]);
                File.AppendAllText(dump, "changed");
                // A file that was already collected is not reported again when it changes.
                Assert.Empty(server.RecordsWithin(1500));
            }
            finally
            {
                File.Delete(dump);
                File.Delete(other);
            }
        }

        [Fact]
        public void H_GetAddsTheQueryParameters()
        {
            ResponseInfo rsp = HttpRequest.Get("http://valnerio.test/query", new Dictionary<string, string> { { "a", "1" }, { "b", "x" } });
            CollectListener.Received get = server.Next();
            Assert.Equal("GET", get.Method);
            Assert.EndsWith("/query?a=1&b=x", get.Url);
            Assert.True(rsp.Success);
            Assert.Equal(true, (bool)((JObject)rsp.result)["ok"]);
        }

        [Fact]
        public void I_PostWithoutEncryptSendsThePlainJson()
        {
            UserInfo user = new UserInfo { user_id = "p1", user_name = "Plain" };
            Assert.True(HttpRequest.Post("http://valnerio.test/plain", null, user, false).Success);
            Assert.Equal(JsonConvert.SerializeObject(user), server.Next().Body);
        }

        [Fact]
        public void J_AFailedRequestLeavesSuccessFalseAndAnError()
        {
            // The status is shared through the fixture, so it is reset in finally.
            server.Status = 500;
            try
            {
                foreach (ResponseInfo rsp in new[] { HttpRequest.Get("http://valnerio.test/fail", null), HttpRequest.Post("http://valnerio.test/fail", null, "x", true) })
                {
                    Assert.False(rsp.Success);
                    Assert.NotEmpty(rsp.error);
                }
            }
            finally
            {
                server.Status = 200;
            }
        }

        // The example run as its own process from the folder of the helper: Login restarts the process monitor
        // (now with the user), and ending without Collect.Exit leaves the monitor to post a Crash record.
        [Fact]
        public void K_AProgramEndingWithoutExitIsReportedAsCrashedWithTheUserOfItsLastLogin()
        {
            List<JObject> crashes = RunExample("crash", r => r.Any(c => Type(c) == "Crash")).Where(r => Type(r) == "Crash").ToList();
            Assert.Equal("u42", (string)crashes.Single()["user_info"]["user_id"]);
            Assert.Equal("ValneRioExample", (string)crashes[0]["soft_info"]["soft_name"]);
        }

        [Fact]
        public void L_AProgramCallingExitStopsTheMonitor()
        {
            List<JObject> records = RunExample("", null);
            Assert.Contains(records, r => Type(r) == "Exit");
            Assert.DoesNotContain(records, r => Type(r) == "Crash");
        }

        List<JObject> RunExample(string args, Func<List<JObject>, bool> done)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "ValneRioExample.exe " + args) { WorkingDirectory = BinDir, UseShellExecute = false };
            // The proxy setting is passed on so the example's posts reach this test's listener.
            start.EnvironmentVariables["http_proxy"] = Environment.GetEnvironmentVariable("http_proxy");
            using (Process example = Process.Start(start))
                Assert.True(example.WaitForExit(20000));
            // Records posted after the exit, such as the monitor's Crash, are collected during
            // this wait.
            return server.RecordsWithin(3000, done);
        }
    }
}
