/*
 * Records usage events of a host application and sends them in batches to a collection endpoint.
 * Init fixes the software info and a per-run guid, and it switches collection on. Each public
 * event method then builds a CollectInfo from those shared statics plus the current user.
 * DoCollect appends that record to one shared batch under a lock, and it posts a copy and clears
 * the batch once the bucket fills or the event forces a flush. A separate helper executable is
 * started for process watching and dump upload, and its process id is kept so it can be killed and
 * started again.
 */
using ValneRio.Model;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using static ValneRio.DumpMonitor;
using ValneRio.Utils;

namespace ValneRio
{
    public class Collect
    {
        private static readonly string CollectBatchUrl = "https://203.0.113.10:8080/lead/collect/batch";

        /// <summary>
        /// StartDumpMonitor sets this field, and each call replaces it with a new watcher.
        /// </summary>
        static DumpMonitor _dumpMonitor = null;

        static SoftInfo _softInfo = null;
        static UserInfo _userInfo = null;
        /// <summary>
        /// Per-run identifier stamped on every record. Init creates it once, and it is empty before
        /// then.
        /// </summary>
        static string _guid = "";
        /// <summary>
        /// AllowCollect reads this flag. Until Init runs, DoCollect drops events and
        /// MonitorCurrentProcess starts nothing.
        /// </summary>
        static bool _init = false;

        /// <summary>
        /// Shared pending batch. DoCollect and DumpBucket also use it as their lock object, so this
        /// reference must never be replaced.
        /// </summary>
        static CollectBatchInfo _collectBatchInfo = new CollectBatchInfo();

        /// <summary>
        /// Maps a module name to its start time, held as the time elapsed since the Unix epoch.
        /// Begin fills it and End drains it.
        /// </summary>
        static Dictionary<string, TimeSpan> _moduleUseDict = new Dictionary<string, TimeSpan>();
        /// <summary>
        /// Holds the task of the most recent post only, so Wait blocks on this one and not on
        /// earlier ones.
        /// </summary>
        static Task _lastTask = null;

        /// <summary>
        /// Id of the running helper process, or zero when none is known. MonitorCurrentProcess
        /// refuses to start a second helper while this is non-zero.
        /// </summary>
        static int _monitorPid = 0;

        /// <summary>
        /// Full paths of dumps already handed to the helper. Entries are never removed.
        /// </summary>
        static List<string> CollectedDumpList = new List<string>();
        /// <summary>
        /// 初始化 收集库
        /// </summary>
        /// <param name="softInfo"></param>
        internal static void Init(SoftInfo softInfo)
        {
            // A repeated Init is ignored, so the first software info and guid stay for the whole
            // run.
            if (_init == true) return;
            _softInfo = softInfo;
            _guid = Guid.NewGuid().ToString();
            _init = true;
        }

        /// <summary>
        /// 初始化 收集库
        /// </summary>
        /// <param name="softName"></param>
        /// <param name="softVersion"></param>
        public static void Init(string softName, string softVersion)
        {
            Init(new SoftInfo() { soft_name = softName, soft_version = softVersion});
        }

        /// <summary>
        /// 软件退出
        /// </summary>
        public static void Exit(string comment = "")
        {
            CollectInfo info = CreateCollectInfo();
            info.operator_info = new OperatorInfo(CollectType.Exit);
            info.operator_info.comment = comment;
            // Forced flush, so the exit record is posted at once instead of waiting for the bucket
            // to fill. The helper is killed after that.
            DoCollect(info, true);
            KillMonitorProcess();
        }

        /// <summary>
        /// 开始dump监控
        /// </summary>
        public static void StartDumpMonitor(string dumpRegexPattern)
        {
            _dumpMonitor = new DumpMonitor();
            _dumpMonitor.StartMonitor(dumpRegexPattern);
            _dumpMonitor.OnDumpCreatedEventHander += new OnDumpCreatedEvent(OnDumpCreatedEventHander);
        }

        /// <summary>
        /// 开始进程监控
        /// </summary>
        public static void StartProcessMonitor()
        {
            // The record passed here carries the current user, so calling this after Login gives
            // the helper that user.
            MonitorCurrentProcess(CreateCollectInfo());
        }

#region 批量接口
        /// <summary>
        /// 批量存储 
        ///     先批量入库，达到bucket数量后再存储到服务器
        /// </summary>
        /// <param name="bucket"></param>
        public static void SetBucket(int bucket)
        {
            // The new size takes effect at the next DoCollect check. Records already queued are
            // not flushed by this call.
            _collectBatchInfo.SetBucket(bucket);
        }

        /// <summary>
        /// 存储桶里面的数据
        /// </summary>
        public static void DumpBucket()
        {
            lock (_collectBatchInfo)
            {
                if(_collectBatchInfo.collect_infos.Count > 0)
                {
                    // A copy is posted because the live list is cleared right after, while the
                    // post serializes its body later on another thread.
                    DoCollectBatch(_collectBatchInfo.Clone());
                    _collectBatchInfo.collect_infos.Clear();
                }
            }
        }
#endregion

        /// <summary>
        /// 登录
        /// </summary>
        internal static void Login(UserInfo userInfo, string comment = "")
        {
            // Assigned before CreateCollectInfo so that the login record itself carries the new
            // user.
            _userInfo = userInfo;
            CollectInfo info = CreateCollectInfo();
            info.operator_info = new OperatorInfo(CollectType.Login);
            info.operator_info.comment = comment;
            DoCollect(info, true);
            // A running helper was started with the old user in its arguments, so it is replaced.
            // If no helper is running, none is started.
            if(_monitorPid != 0)
            {
                KillMonitorProcess();
                StartProcessMonitor();
            }
        }


        /// <summary>
        /// 登录
        /// </summary>
        public static void Login(string userId = "", string userName = "", string tenantId = "", string tenantName = "", string mobile = "", string comment = "")
        {
            Login(new UserInfo() { user_id = userId, user_name= userName, tenant_id= tenantId, tenant_name = tenantName, mobile = mobile }, comment);
        }

        /// <summary>
        /// The true flag makes any call to this method a compile error.
        /// </summary>
        [Obsolete("这个接口不要用了，换成Login", true)]
        public static void SetUserInfo(string userId = "", string userName = "", string tenantId = "", string tenantName = "", string mobile = "")
        {
            Login(userId, userName, tenantId, tenantName, mobile);
        }

        /// <summary>
        /// 点击统计
        /// </summary>
        /// <param name="modules"></param>
        /// <param name="comment"></param>
        public static void Click(string modules, string comment = "")
        {
            CollectInfo info = CreateCollectInfo();
            info.operator_info = new OperatorInfo(CollectType.Click);
            info.operator_info.modules = modules;
            info.operator_info.comment = comment;
            DoCollect(info);
        }

        /// <summary>
        /// 错误日志收集
        /// </summary>
        /// <param name="message"></param>
        public static void Dump(string message, string data, string dataType)
        {
            CollectInfo info = CreateCollectInfo();
            info.operator_info = new OperatorInfo(CollectType.Dump);
            info.operator_info.ext1 = dataType;
            info.operator_info.comment = message;
            info.operator_info.data = data;
            // Forced flush, so the dump record leaves at once, and then the watching helper is
            // stopped.
            DoCollect(info, true);
            KillMonitorProcess();
        }

        /// <summary>
        /// 自定义统计
        /// </summary>
        public static void Custom(string type, string modules = "", string data = "", string ext1 = "", string ext2 = "", string ext3 = "", string comment = "")
        {
            CollectInfo info = CreateCollectInfo();
            info.operator_info = new OperatorInfo(type);
            info.operator_info.modules = modules;
            info.operator_info.data = data;
            info.operator_info.ext1 = ext1;
            info.operator_info.ext2 = ext2;
            info.operator_info.ext3 = ext3;
            info.operator_info.comment = comment;
            DoCollect(info);
        }

        /// <summary>
        /// 开始模块使用统计
        /// </summary>
        /// <param name="modules"></param>
        public static void Begin(string modules)
        {
            // The start time is kept as a span since the Unix epoch so that End can subtract it
            // from the same kind of value.
            TimeSpan t = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            TimeSpan curTime = t;
            // Calling Begin again for an open module restarts its clock rather than adding a
            // second entry.
            if (_moduleUseDict.ContainsKey(modules))
            {
                _moduleUseDict[modules] = curTime;
                return;
            }
            _moduleUseDict.Add(modules, curTime);
        }

        /// <summary>
        /// 结束模块使用统计
        /// </summary>
        /// <param name="modules"></param>
        /// <param name="comment"></param>
        public static void End(string modules, string comment = "")
        {
            // End without a matching Begin does nothing. The entry is removed afterwards, so a
            // second End does nothing either.
            if (_moduleUseDict.ContainsKey(modules))
            {
                // Elapsed seconds with two decimals: a Begin at 1000.0 s and an End at 1012.5 s
                // give 12.50.
                string useTime = (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0) - _moduleUseDict[modules]).TotalSeconds.ToString("F2");

                CollectInfo info = CreateCollectInfo();
                info.operator_info = new OperatorInfo(CollectType.Stay);
                info.operator_info.modules = modules;
                info.operator_info.data = useTime;
                info.operator_info.comment = comment;
                DoCollect(info);

                _moduleUseDict.Remove(modules);
            }
        }

        #region private function

        /// <summary>
        /// 创建CollectInfo
        /// </summary>
        /// <returns></returns>
        private static CollectInfo CreateCollectInfo()
        {
            // Every record points to the same SoftInfo and UserInfo objects held in the statics,
            // so a later Login changes only records created after it.
            return new CollectInfo()
            {
                guid = _guid,
                soft_info = _softInfo,
                user_info = _userInfo,
            };
        }

        /// <summary>
        /// 统计收集
        /// </summary>
        /// <param name="info"></param>
        /// <param name="dump"></param>
        private static void DoCollect(CollectInfo info, bool dump = false)
        {
            if (AllowCollect() == false) return;
            lock (_collectBatchInfo)
            {
                _collectBatchInfo.collect_infos.Add(info);
                // With the default bucket of five, the fifth queued record triggers the post. A
                // forced record posts whatever is queued, even a single record.
                if (dump || _collectBatchInfo.IsFill())
                {
                    DoCollectBatch(_collectBatchInfo.Clone());
                    _collectBatchInfo.collect_infos.Clear();
                }
            }
        }

        private static void DoCollectBatch(CollectBatchInfo info)
        {
            try
            {
                // PostAsync returns at once. Errors inside the request end up in the task's
                // ResponseInfo, which nothing here reads, and this catch covers only failures
                // while starting the task.
                _lastTask = HttpRequest.PostAsync(CollectBatchUrl, null, info, true);
            }
            catch (Exception)
            {

            }
        }

        private static bool AllowCollect()
        {
            return _init;
        }

        /// <summary>
        /// Raised on a watcher thread, possibly more than once for the same file, since both
        /// Changed and Created lead here.
        /// </summary>
        private static void OnDumpCreatedEventHander(System.IO.FileSystemEventArgs e)
        {
            lock (CollectedDumpList) { if (CollectedDumpList.Contains(e.FullPath)) return; CollectedDumpList.Add(e.FullPath); } //避免重复上传同一个dump (events may come on several threads at once)
            DumpBucket(); //避免丢失数据
            RunDumpCollectProcess(CreateCollectInfo(), e.FullPath);
        }

        /// <summary>
        /// 将参数转为命令行中的单个参数
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        private static string QuoteArgument(string arg)
        {
            // Follows the Windows command-line rule: backslashes count literally unless they come
            // before a double quote, where they must be doubled and the quote escaped.
            if (arg == null) arg = "";
            StringBuilder sb = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in arg)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                // Pending backslashes before a quote become 2n+1. The input a\"b gives the run
                // a\\\"b, which the parser turns back into one backslash and a literal quote.
                if (c == '"') sb.Append('\\', backslashes * 2 + 1);
                else sb.Append('\\', backslashes);
                backslashes = 0;
                sb.Append(c);
            }
            // Trailing backslashes are doubled because the closing quote follows them, so C:\dir\
            // becomes "C:\dir\\".
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }
        #endregion

        /// <summary>
        /// 运行dump收集进程
        /// </summary>
        /// <param name="info"></param>
        /// <param name="dumpFile"></param>
        private static void RunDumpCollectProcess(CollectInfo info, string dumpFile)
        {
            // Stops the process-watching helper first, so it is not running while the dump is
            // collected. Nothing here starts it again.
            KillMonitorProcess();

            string jsonStr = JsonConvert.SerializeObject(info);
            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo("zalbevio_windows_anycpu.exe");
            // The record JSON and the dump path each travel as one quoted argument after the
            // CollectDump verb.
            startInfo.Arguments = "CollectDump " + QuoteArgument(jsonStr) + " " + QuoteArgument(dumpFile);
            startInfo.CreateNoWindow = true;
            // The handle is released at once, and this process neither waits for the helper nor
            // checks its result.
            System.Diagnostics.Process.Start(startInfo)?.Dispose();
        }

        /// <summary>
        /// 监控进程存活
        /// </summary>
        /// <param name="info"></param>
        private static void MonitorCurrentProcess(CollectInfo info)
        {
            if (AllowCollect() == false) return;

            if (_monitorPid != 0) return;

            string pid = System.Diagnostics.Process.GetCurrentProcess().Id.ToString();
            string jsonStr = JsonConvert.SerializeObject(info);

            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo("zalbevio_windows_anycpu.exe");
            // Passes this process's own id so the helper knows which process to watch.
            startInfo.Arguments = "ProcessMonitor " + QuoteArgument(jsonStr) + " " + pid;
            startInfo.CreateNoWindow = true;
            // Disposing frees only the Process object. The helper keeps running and is found again
            // later through the stored id.
            using (System.Diagnostics.Process monitor = System.Diagnostics.Process.Start(startInfo)) _monitorPid = monitor.Id;
        }

        /// <summary>
        /// 杀死监听进程
        /// </summary>
        private static void KillMonitorProcess()
        {
            try
            {
                if (_monitorPid != 0)
                {
                    System.Diagnostics.Process.GetProcessById(_monitorPid).Kill();
                    _monitorPid = 0;
                }
            }
            catch
            {
                _monitorPid = 0; //已退出的监听进程也要清掉，以便重新启动
            }
        }


        /// <summary>
        /// 等待上传结果
        /// 建议退出的时候调用这个
        /// </summary>
        public static void Wait()
        {
            _lastTask?.Wait();
        }
    }
}
