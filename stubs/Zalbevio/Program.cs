// Stand-in for zalbevio_windows_anycpu.exe, the helper that ValneRio's Collect starts (see README, "Stand-ins"):
//   ProcessMonitor <json> <pid>   waits for that process; if it ends while this helper runs, posts a Crash record.
//   CollectDump <json> <dumpFile> posts a Dump record naming the dump file and its size.
// <json> is the CollectInfo (soft, user, guid) that Collect hands over; posts go through ValneRio's HttpRequest.
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using ValneRio;
using ValneRio.Model;
using ValneRio.Utils;

namespace Zalbevio
{
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 3) return 2;
            CollectInfo info = JsonConvert.DeserializeObject<CollectInfo>(args[1]);
            if (args[0] == "ProcessMonitor")
            {
                int pid = int.Parse(args[2]);
                while (IsRunning(pid)) Thread.Sleep(200);
                info.operator_info = new OperatorInfo(CollectType.Crash) { comment = "process " + pid + " ended without Exit" };
            }
            else if (args[0] == "CollectDump")
            {
                FileInfo dump = new FileInfo(args[2]);
                info.operator_info = new OperatorInfo(CollectType.Dump) { comment = dump.Name, data = dump.FullName, ext1 = "dmp" };
                info.operator_info.ext2 = dump.Exists ? dump.Length.ToString() : "0";
            }
            else return 2;
            CollectBatchInfo batch = new CollectBatchInfo();
            batch.collect_infos.Add(info);
            ResponseInfo rsp = HttpRequest.Post(CollectBatchUrl(), null, batch, true);
            if (!rsp.Success) Console.Error.WriteLine("post failed: " + rsp.error);
            return rsp.Success ? 0 : 1;
        }

        // The same collect address that Collect posts to.
        static string CollectBatchUrl()
        {
            return (string)typeof(Collect).GetField("CollectBatchUrl", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        static bool IsRunning(int pid)
        {
            try
            {
                return !Process.GetProcessById(pid).HasExited;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }
}
