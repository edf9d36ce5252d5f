/*
 * Drives simulated plots through Module1's plot reactor entry points and counts what a subscribed
 * plug-in sees. Run plots once normally and once cancelled while PlotWatcher is subscribed, then
 * plots again after Stop, so the final count covers only the first two plots. Plot allocates
 * zeroed progress, plot info and page info blocks on the host heap. It sends begin plot, document
 * and page, then the cancel events when asked, then end page, document and plot, and frees the
 * blocks itself.
 */
using System;
using NordaRia.PlottingServices;

namespace NordaRiaHost
{
    /// <summary>
    /// Plays the host's plot engine: it sends the plot reactor notifications of a whole plot and of a
    /// cancelled one to Module1; a plug-in subscribed on its own PlotReactorManager prints each event.
    /// </summary>
    static unsafe class Plotting
    {
        public static void Run()
        {
            PlotWatcher watcher = new PlotWatcher();
            Console.WriteLine("Plot:");
            Plot(false);
            Console.WriteLine("Cancelled plot:");
            Plot(true);
            watcher.Stop();
            // If every notification reaches the watcher, a normal plot adds 6 events and a
            // cancelled one 8, so the printed total is 14 and this third plot adds none.
            Plot(false);
            Console.WriteLine("After unsubscribing: " + watcher.Events + " events seen in all");
        }

        static void Plot(bool cancel)
        {
            GcPlPlotProgress* progress = (GcPlPlotProgress*)CadHost.@new(4);
            // CadHost.new zero-fills each block; the watcher only checks that the pointers it
            // receives are not zero.
            GcPlPlotInfo* info = (GcPlPlotInfo*)CadHost.@new((uint)sizeof(GcPlPlotInfo));
            GcPlPlotPageInfo* page = (GcPlPlotPageInfo*)CadHost.@new((uint)sizeof(GcPlPlotPageInfo));
            // Both info blocks start with one reference, as host-owned reference-counted objects
            // would.
            info->refs.count = page->refs.count = 1;
            Module1.OnBeginPlot(null, progress, GcPlPlotReactor.PlotType.Plot);
            // fixed pins both string literals so their char pointers stay valid for the
            // OnBeginDocument call.
            fixed (char* doc = "Floor plan.dwg", file = "C:\\plots\\floor.pdf")
                Module1.OnBeginDocument(null, info, doc, 2, true, file);
            Module1.OnBeginPage(null, page, info, true);
            // A cancelled plot sends PageCancelled and then PlotCancelled before EndPage, and the
            // end events then carry cancel statuses instead of Continue.
            if (cancel)
            {
                Module1.OnPageCancelled(null);
                Module1.OnPlotCancelled(null);
            }
            Module1.OnEndPage(null, cancel ? GcPlPlotProgress.SheetCancelStatus.CanceledByCancelButton : GcPlPlotProgress.SheetCancelStatus.Continue);
            GcPlPlotProgress.PlotCancelStatus status = cancel ? GcPlPlotProgress.PlotCancelStatus.CanceledByCaller : GcPlPlotProgress.PlotCancelStatus.Continue;
            Module1.OnEndDocument(null, status);
            Module1.OnEndPlot(null, status);
            // The blocks are freed only after the last event, in reverse order of allocation.
            CadHost.delete(page);
            CadHost.delete(info);
            CadHost.delete(progress);
        }
    }

    /// <summary>The plug-in: listens to every plot reactor event on a manager of its own.</summary>
    sealed class PlotWatcher
    {
        /// <summary>
        /// The watcher has a manager of its own; the constructor and Stop attach and detach the
        /// same eight handlers.
        /// </summary>
        readonly PlotReactorManager m_manager = new PlotReactorManager();
        public int Events;

        public PlotWatcher()
        {
            m_manager.BeginPlot += OnBeginPlot;
            m_manager.BeginDocument += OnBeginDocument;
            m_manager.BeginPage += OnBeginPage;
            m_manager.EndPage += OnEndPage;
            m_manager.EndDocument += OnEndDocument;
            m_manager.EndPlot += OnEndPlot;
            m_manager.PlotCancelled += OnPlotCancelled;
            m_manager.PageCancelled += OnPageCancelled;
        }

        public void Stop()
        {
            m_manager.BeginPlot -= OnBeginPlot;
            m_manager.BeginDocument -= OnBeginDocument;
            m_manager.BeginPage -= OnBeginPage;
            m_manager.EndPage -= OnEndPage;
            m_manager.EndDocument -= OnEndDocument;
            m_manager.EndPlot -= OnEndPlot;
            m_manager.PlotCancelled -= OnPlotCancelled;
            m_manager.PageCancelled -= OnPageCancelled;
        }

        void Print(string text)
        {
            // Every handler goes through Print, so Events counts each notification received.
            Events++;
            Console.WriteLine("  " + text);
        }

        void OnBeginPlot(object sender, BeginPlotEventArgs e) => Print("BeginPlot: type " + e.PlotType + ", progress " + (e.PlotProgress.UnmanagedObject != IntPtr.Zero));
        void OnBeginDocument(object sender, BeginDocumentEventArgs e) =>
            Print("BeginDocument: " + e.DocumentName + ", " + e.Copies + " copies, to file " + e.PlotToFile + " (" + e.FileName + "), plot info " + (e.PlotInfo.UnmanagedObject != IntPtr.Zero));
        void OnBeginPage(object sender, BeginPageEventArgs e) =>
            Print("BeginPage: last page " + e.LastPage + ", page info " + (e.PlotPageInfo.UnmanagedObject != IntPtr.Zero) + ", plot info " + (e.PlotInfo.UnmanagedObject != IntPtr.Zero));
        void OnEndPage(object sender, EndPageEventArgs e) => Print("EndPage: " + e.Status);
        void OnEndDocument(object sender, EndDocumentEventArgs e) => Print("EndDocument: " + e.Status);
        void OnEndPlot(object sender, EndPlotEventArgs e) => Print("EndPlot: " + e.Status);
        void OnPlotCancelled(object sender, EventArgs e) => Print("PlotCancelled");
        void OnPageCancelled(object sender, EventArgs e) => Print("PageCancelled");
    }
}
