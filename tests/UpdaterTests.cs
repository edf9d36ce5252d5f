/*
 * Runs Updater.exe end to end. Each test seeds a temp copy of the build output with a version file
 * and other files, chooses what the local listener serves, runs the updater and checks the exit
 * code, the files left behind and the exact request targets received. The listener thread records
 * each request before it waits on the answer gate, so a test can hold replies and still see which
 * requests arrived. Dispose opens the gate, stops both listeners, kills any process still running
 * and deletes the temp folders.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>Runs Updater.exe under Mono from a temp copy of its output folder; its update addresses reach this
    /// test's own listener through http_proxy (https ones through TlsFront's tunnels). The listener serves files by the last
    /// segment of the path, and keeps each request's target as sent: a plain request through the proxy names the whole http address.</summary>
    public class UpdaterTests : IDisposable
    {
        /// <summary>
        /// Resolved from the test binaries' folder to the Updater project's release output, which
        /// must already be built for the constructor's copy to find any files.
        /// </summary>
        static readonly string Output = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../Updater/bin/Release/net48"));
        readonly string folder = Path.Combine(Path.GetTempPath(), "updater-" + Guid.NewGuid().ToString("N"));
        readonly HttpListener listener = new HttpListener();
        readonly TcpListener front;
        readonly int port;
        readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>(); // null body: answer 500
        readonly List<string> requests = new List<string>();
        /// <summary>
        /// Starts set, so replies go out at once; a test resets it to hold them.
        /// </summary>
        readonly ManualResetEventSlim answer = new ManualResetEventSlim(true);
        /// <summary>
        /// Every process the tests start, the fake acad included, so Dispose can kill any left
        /// running.
        /// </summary>
        readonly List<Process> started = new List<Process>();

        public UpdaterTests()
        {
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(Output))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            File.Delete(InFolder("AppUpdate.dll")); // left there by the README's run
            int inner = Server.TlsFront.FreePort();
            listener.Prefixes.Add("http://+:" + inner + "/");
            listener.Start();
            port = Server.TlsFront.FreePort(); // taken while the listener holds inner, so the two differ
            front = Server.TlsFront.Start(port, inner);
            // A background thread, so one blocked in GetContext does not keep the test host alive.
            new Thread(Listen) { IsBackground = true }.Start();
        }

        void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch
                {
                    // GetContext throws once Dispose closes the listener, and that ends this loop.
                    return;
                }
                // Recorded before waiting on the gate, so a held request is already visible to
                // Requests().
                lock (requests)
                    requests.Add(context.Request.RawUrl);
                answer.Wait();
                byte[] body;
                // Only the last path segment is matched, so update.xml is found under whatever
                // folder path the updater asks for.
                if (!files.TryGetValue(context.Request.Url.Segments.Last(), out body))
                    context.Response.StatusCode = 404;
                else if (body == null)
                    context.Response.StatusCode = 500;
                else
                    context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        /// <summary>update.xml names version; update.zip holds AppUpdate.dll with that version and a file in a subfolder.</summary>
        void Serve(string version)
        {
            files["update.xml"] = Encoding.UTF8.GetBytes("<update version=\"" + version + "\" package=\"update.zip\" />");
            MemoryStream zip = new MemoryStream();
            using (ZipArchive archive = new ZipArchive(zip, ZipArchiveMode.Create))
            {
                using (StreamWriter writer = new StreamWriter(archive.CreateEntry("AppUpdate.dll").Open()))
                    writer.WriteLine(version);
                // After a run, the presence of SuperWORKS_for_PD/new.txt shows whether the package
                // was extracted.
                using (StreamWriter writer = new StreamWriter(archive.CreateEntry("SuperWORKS_for_PD/new.txt").Open()))
                    writer.WriteLine("new");
            }
            files["update.zip"] = zip.ToArray();
        }

        string InFolder(params string[] parts) => Path.Combine(new[] { folder }.Concat(parts).ToArray());

        void Write(string name, string content)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(InFolder(name)));
            File.WriteAllText(InFolder(name), content);
        }

        /// <summary>
        /// Null when the version file is absent, so a test expecting an applied version fails its
        /// assertion instead of throwing.
        /// </summary>
        string FirstLine() => File.Exists(InFolder("AppUpdate.dll")) ? File.ReadLines(InFolder("AppUpdate.dll")).First() : null;

        string[] Requests()
        {
            lock (requests)
                return requests.ToArray();
        }

        Process Start(string runtime = "mono")
        {
            ProcessStartInfo info = new ProcessStartInfo(runtime, "\"" + InFolder("Updater.exe") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            // Both spellings are set, so the updater reaches the local front whichever variable
            // its runtime reads.
            info.EnvironmentVariables["http_proxy"] = info.EnvironmentVariables["HTTP_PROXY"] = "http://127.0.0.1:" + port;
            Process process = Process.Start(info);
            started.Add(process);
            return process;
        }

        int Run()
        {
            Process process = Start();
            // 30 seconds bounds a hung run; each test then checks the exit code.
            Assert.True(process.WaitForExit(30000), "Updater did not exit");
            return process.ExitCode;
        }

        [Fact]
        public void NotNewerVersionAsksCad2018AddressAndChangesNothing()
        {
            // Same version as the one served, so nothing should be downloaded, and the file must
            // stay unchanged byte for byte.
            Write("AppUpdate.dll", "1.0.1.0\r\nnotes");
            Serve("1.0.1.0");
            Assert.Equal(0, Run());
            Assert.Equal("1.0.1.0\r\nnotes", File.ReadAllText(InFolder("AppUpdate.dll")));
            Assert.False(File.Exists(InFolder("SuperWORKS_for_PD", "new.txt")));
            // Only update.xml is fetched, and with no gmdb.dll in SuperWORKS_for_PD it comes from
            // the CAD2018 path.
            Assert.Equal(new[] { "/fileupload/SuperWorks/CAD2018/update/update.xml" }, Requests());
        }

        [Fact]
        public void NewerVersionFromGcad2019AddressKillsAcadAndAppliesPackage()
        {
            Write("AppUpdate.dll", "1.0.0.0");
            // The empty gmdb.dll is the setup difference from the test above, and the requests
            // switch to the GCAD2019 path.
            Write("SuperWORKS_for_PD/gmdb.dll", "");
            Serve("1.0.1.0");
            // A copy of sleep named acad: its process name is acad, as the program looks for.
            string acad = Path.Combine(Directory.CreateDirectory(folder + "-cad").FullName, "acad");
            File.Copy("/bin/sleep", acad);
            Process cad = Process.Start(new ProcessStartInfo(acad, "60") { UseShellExecute = false });
            started.Add(cad);
            Assert.Equal(0, Run());
            // The fake acad sleeps for 60 seconds, so its exit within 5 means the updater ended
            // it.
            Assert.True(cad.WaitForExit(5000), "acad still runs");
            Assert.Equal("1.0.1.0", FirstLine());
            Assert.True(File.Exists(InFolder("SuperWORKS_for_PD", "new.txt")));
            Assert.Equal(new[] { "/fileupload/SuperWorks/GCAD2019/update/update.xml", "/fileupload/SuperWorks/GCAD2019/update/update.zip" }, Requests());
        }

        [Theory]
        [InlineData(null, "1.0.0.0", false)]
        [InlineData(null, "1.0.0.1", true)]
        [InlineData("\n9.0.0.0", "1.0.0.0", false)]
        [InlineData("\n9.0.0.0", "1.0.0.1", true)]
        public void MissingVersionFileOrEmptyFirstLineCountsAs1000(string content, string served, bool applied)
        {
            if (content != null)
                Write("AppUpdate.dll", content);
            Serve(served);
            Assert.Equal(0, Run());
            Assert.Equal(applied, FirstLine() == served);
        }

        [Theory]
        [InlineData("update.xml", false)]
        [InlineData("update.zip", true)]
        public void ServerErrorOrMissingPackageExitsZeroWithoutApplying(string failing, bool missing)
        {
            Write("AppUpdate.dll", "1.0.0.0");
            Serve("1.0.1.0");
            // Removing the entry makes the listener answer 404; a null body makes it answer 500.
            if (missing)
                files.Remove(failing);
            else
                files[failing] = null;
            Assert.Equal(0, Run());
            // The old version and the absent new.txt show that no part of the package was applied.
            Assert.Equal("1.0.0.0", FirstLine());
            Assert.False(File.Exists(InFolder("SuperWORKS_for_PD", "new.txt")));
        }

        [Fact]
        public void SecondUpdaterExitsAtOnceWhileOneRuns()
        {
            Serve("1.0.0.0");
            // Held replies keep the first updater waiting on update.xml, so it is still running
            // when the second one starts.
            answer.Reset();
            // Other processes see a Mono program under the runtime's file name: the first one runs through a copy of
            // the runtime named Updater, so it is listed as Updater, as the program's own exe is where it was built for.
            string runtime = InFolder("Updater");
            File.Copy(Process.GetCurrentProcess().MainModule.FileName, runtime);
            Process first = Start(runtime);
            // Polls up to 300 times 100 ms, 30 seconds, for the first request to arrive.
            for (int i = 0; i < 300 && Requests().Length == 0; i++)
                Thread.Sleep(100);
            Assert.Single(Requests());
            Process second = Start();
            Assert.True(second.WaitForExit(15000), "second Updater did not exit");
            Assert.Equal(0, second.ExitCode);
            Assert.False(first.HasExited);
            // Still one request, so the second updater exited without contacting the server.
            Assert.Single(Requests());
            answer.Set();
            Assert.True(first.WaitForExit(30000), "first Updater did not exit");
        }

        public void Dispose()
        {
            // Set first, so a listener thread held on the gate can reply and return to GetContext,
            // where closing the listener ends it.
            answer.Set();
            front.Stop();
            listener.Close();
            foreach (Process process in started)
            {
                if (!process.HasExited)
                    process.Kill();
                process.Dispose();
            }
            // The updater copy, its files and the copied runtime all sit under folder, so one
            // recursive delete removes them.
            Directory.Delete(folder, true);
            if (Directory.Exists(folder + "-cad"))
                Directory.Delete(folder + "-cad", true);
        }
    }
}
