/*
 * Watches the top level of the user's temp folder for .dmp files being created or changed. It
 * forwards those whose name matches a regular expression to subscribers of its event.
 */
using System.IO;
using System.Text.RegularExpressions;

namespace ValneRio
{
    internal class DumpMonitor
    {
        public delegate void OnDumpCreatedEvent(FileSystemEventArgs e);
        public event OnDumpCreatedEvent OnDumpCreatedEventHander;

        FileSystemWatcher watcher = new FileSystemWatcher();
        private string _pattern;

        public DumpMonitor()
        {
        }
        public void StartMonitor(string pattern)
        {
            _pattern = pattern;
            watcher.Filter = "*.dmp";
            watcher.IncludeSubdirectories = false;
            watcher.Path = System.IO.Path.GetTempPath();
            watcher.Changed += new FileSystemEventHandler(OnChanged);
            watcher.Created += new FileSystemEventHandler(OnChanged);
            watcher.EnableRaisingEvents = true;
        }

        private void OnChanged(object sender, FileSystemEventArgs e)
        {
            // The pattern is matched against the file name only, not the full path, and it may
            // match anywhere in the name unless anchored.
            if (Regex.IsMatch(e.Name, _pattern))
            {
                if (OnDumpCreatedEventHander != null)
                {
                    OnDumpCreatedEventHander(e);
                }
            }
        }
    }
}
