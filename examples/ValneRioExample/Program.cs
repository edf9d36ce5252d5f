using System;
using System.IO;
using System.Threading;
using ValneRio;

namespace ValneRioExample
{
    // Sends every kind of statistics record; run from its own folder (beside the helper) with http_proxy set (README).
    // With the argument "crash" it ends without Collect.Exit, so the process monitor reports a Crash.
    class Program
    {
        static void Main(string[] args)
        {
            Collect.Init("ValneRioExample", "1.0.0");

            // A dump that a crash reporter leaves in the temp folder: the helper posts a Dump record for it.
            Collect.StartDumpMonitor(@"^ValneRioExample_\d+\.dmp$");
            string dumpFile = Path.Combine(Path.GetTempPath(), "ValneRioExample_" + System.Diagnostics.Process.GetCurrentProcess().Id + ".dmp");
            File.WriteAllBytes(dumpFile, new byte[4096]);
            Thread.Sleep(1000);
            Collect.Dump("caught an exception", "at ValneRioExample.Program.Main()", "stacktrace");

            Collect.StartProcessMonitor();
            Collect.Login("u42", "Alice", "t7", "Acme", "555-0100", "signed in"); // restarts the monitor with this user

            Collect.SetBucket(10);
            Collect.Click("toolbar/open", "first click");
            Collect.Click("toolbar/save", "second click");
            Collect.Custom("Export", "export/pdf", "3 pages", "pdf", comment: "custom record");
            Collect.Begin("drawing");
            Thread.Sleep(1200);
            Collect.End("drawing", "time spent drawing");
            Collect.DumpBucket();
            Collect.Wait();
            File.Delete(dumpFile);

            if (args.Length > 0 && args[0] == "crash")
            {
                Console.WriteLine("ending without Collect.Exit");
                Environment.Exit(1);
            }
            Collect.Exit("bye");
            Collect.Wait();
            Console.WriteLine("done");
            Environment.Exit(0); // Mono may otherwise wait on the dump monitor's watcher thread at shutdown
        }
    }
}
