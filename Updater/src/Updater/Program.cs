/*
 * Checks for and installs an application update through the SimpleUpdater library, picking one of
 * two update manifests depending on whether a marker DLL exists under the application base. Main
 * first exits if another process with the same name is running. It then wires updater events so
 * that errors, "no updates", cancellation and failed downloads all end the process, while download
 * and external-update events set startedUpdate. The current version comes from the first line of
 * AppUpdate.dll, defaulting to 1.0.0.0. The two static helpers read the IE proxy setting and test
 * connectivity.
 */
using FSLib.App.SimpleUpdater;
using System;
using System.Diagnostics;
using System.IO;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;

namespace Updater
{
    class Program
    {
        /// <summary>
        /// Default manifest; updateUrl2 replaces it only when SuperWORKS_for_PD\gmdb.dll exists
        /// beside the executable.
        /// </summary>
        static string updateUrl1 = @"https://files.example/fileupload/SuperWorks/CAD2018/update/update.xml";
        static string updateUrl2 = @"https://files.example/fileupload/SuperWorks/GCAD2019/update/update.xml";
        /// <summary>
        /// Set true by the download, progress and external-update handlers; startedDt records when
        /// the check began.
        /// </summary>
        static bool startedUpdate = false;
        static DateTime startedDt;
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        static void Main(string[] args)
        {
            try
            {
                string url = updateUrl1;
                string BasePath = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                string checkFile = Path.Combine(BasePath, "SuperWORKS_for_PD", "gmdb.dll");
                if (File.Exists(checkFile))
                {
                    url = updateUrl2;
                }
                string processName = Process.GetCurrentProcess().ProcessName;
                // The result includes the current process, so a length above 1 means another
                // instance is already running.
                Process[] appInstance = Process.GetProcessesByName(processName);
                if (appInstance.Length > 1)
                {
                    Environment.Exit(0);
                }
                startedDt = DateTime.Now;
                FSLib.App.SimpleUpdater.Updater updater = FSLib.App.SimpleUpdater.Updater.Instance;
                // Every terminal event exits with code 0, so callers cannot tell an error from "no
                // updates found" by exit code.
                updater.Error += (s, e) => {
                    Environment.Exit(0);
                };
                updater.NoUpdatesFound += (s, e) => {
                    Environment.Exit(0);
                };
                updater.UpdateCancelled += (s, e) => {
                    Environment.Exit(0);
                };
                updater.PackageDownloadFailed += (s, e) => {
                    Environment.Exit(0);
                };
                updater.PackageDownload += (s, e) => {
                    startedUpdate = true;
                };
                updater.DownloadProgressChanged += (s, e) => {
                    startedUpdate = true;
                };
                updater.ExternalUpdateStarted += (s, e) => {
                    startedUpdate = true;
                };
                // Before the external updater runs, kills every process whose lowercased name is
                // acad. The inner try lets one failed Kill, such as access denied or an already
                // exited process, skip only that process.
                updater.ExternalUpdateStart += (s, e) => {
                    startedUpdate = true;
                    try
                    {
                        Process[] processes = Process.GetProcesses();
                        foreach (Process p in processes)
                        {
                            try
                            {
                                if (p.ProcessName.ToLower() == "acad")
                                {
                                    p.Kill();
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch
                    {
                    }
                };
                //更新之前自动关闭指定进程
                updater.Context.AutoKillProcesses = true;
                // AppUpdate.dll is read as plain text. ReadLine returns null on an empty file,
                // which falls back to the default.
                string version = "1.0.0.0";
                string verFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AppUpdate.dll");
                if (File.Exists(verFile))
                {
                    try
                    {
                        using (StreamReader reader = new StreamReader(verFile, Encoding.Default))
                            version = reader.ReadLine();
                        if (string.IsNullOrEmpty(version))
                        {
                            version = "1.0.0.0";
                        }
                    }
                    catch
                    {
                    }
                }
                updater.Context.CurrentVersion = new Version(version);
                FSLib.App.SimpleUpdater.Updater.CheckUpdateSimple(url);
                // Keeps the process alive. The loop only ends when an event handler calls
                // Environment.Exit.
                while (true)
                {
                    Thread.Sleep(1000);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            finally
            {
                // Runs after a caught exception too, so the process always ends with code 0.
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Returns the ProxyServer value when ProxyEnable is anything but "0". It returns an empty
        /// string when the proxy is disabled or when the key or a value is missing, because the
        /// exception is caught.
        /// </summary>
        public static string GetIEProxy()
        {
            string ProxyServer = "";
            try
            {
                Microsoft.Win32.RegistryKey Registrykey;
                Registrykey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings", true);
                if (Registrykey.GetValue("ProxyEnable").ToString() != "0")
                {
                    ProxyServer = Registrykey.GetValue("ProxyServer").ToString();
                    return ProxyServer;
                }
                else
                {
                    return ProxyServer;
                }
            }
            catch
            {
                return ProxyServer;
            }
        }
        public static bool IsConnected()
        {
            try
            {
                // With a proxy configured, connectivity is assumed without probing. Otherwise a
                // single ping decides, and any exception counts as offline.
                if (string.IsNullOrEmpty(GetIEProxy()))
                {
                    Ping pingSender = new Ping();
                    PingReply pr = pingSender.Send("114.114.114.114");
                    if (pr.Status != IPStatus.Success)
                    {
                        return false;
                    }

                    return true;
                }
                else
                {

                    return true;
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
