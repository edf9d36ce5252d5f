/*
 * Turns native plotting callbacks into managed events. Each static handler copies its native
 * strings into managed strings and wraps native info pointers in PlotInfo or PlotPageInfo objects,
 * passing false as the second argument. It casts native cancel statuses to the managed enums, then
 * raises the matching event on a new PlotReactorManager that also serves as sender. The handlers
 * share no state, so each call stands alone.
 */
using System;
using System.Runtime.InteropServices;
using NordaRia.PlottingServices;

internal partial class Module1
{
    internal static unsafe void OnBeginDocument(CPlotReactor* reactor, GcPlPlotInfo* plotInfo, char* pDocname, int nCopies, [MarshalAs(UnmanagedType.U1)] bool bPlotToFile, char* pFilename)
    {
        BeginDocumentEventArgs args;
        nint plotInfoPtr;
        string fileName;
        // new string(char*) reads up to the first null character, so pDocname and pFilename must
        // each point to null-terminated text.
        string docName = new string(pDocname);
        fileName = new string(pFilename);
        plotInfoPtr = new IntPtr(plotInfo);
        args = new BeginDocumentEventArgs(new PlotInfo(plotInfoPtr, false), docName, nCopies, bPlotToFile, fileName);
        PlotReactorManager manager = new PlotReactorManager();
        manager.raise_BeginDocument(manager, args);
    }

    internal static unsafe void OnBeginPage(CPlotReactor* reactor, GcPlPlotPageInfo* pageInfo, GcPlPlotInfo* plotInfo, [MarshalAs(UnmanagedType.U1)] bool bLastPage)
    {
        BeginPageEventArgs args;
        nint pageInfoPtr;
        PlotInfo info;
        nint plotInfoPtr = new IntPtr(plotInfo);
        info = new PlotInfo(plotInfoPtr, false);
        pageInfoPtr = new IntPtr(pageInfo);
        args = new BeginPageEventArgs(new PlotPageInfo(pageInfoPtr, false), info, bLastPage);
        PlotReactorManager manager = new PlotReactorManager();
        manager.raise_BeginPage(manager, args);
    }

    internal static unsafe void OnEndPage(CPlotReactor* reactor, GcPlPlotProgress.SheetCancelStatus status)
    {
        // The cast keeps the native status's numeric value, so the managed SheetCancelStatus must
        // number its members the same way.
        EndPageEventArgs args = new EndPageEventArgs((SheetCancelStatus)status);
        PlotReactorManager manager = new PlotReactorManager();
        manager.raise_EndPage(manager, args);
    }

    internal static unsafe void OnEndDocument(CPlotReactor* reactor, GcPlPlotProgress.PlotCancelStatus status)
    {
        // As with pages, the native plot status is cast by value, so PlotCancelStatus must match
        // its numbering.
        EndDocumentEventArgs args = new EndDocumentEventArgs((PlotCancelStatus)status);
        PlotReactorManager manager = new PlotReactorManager();
        manager.raise_EndDocument(manager, args);
    }

    internal static unsafe void OnEndPlot(CPlotReactor* reactor, GcPlPlotProgress.PlotCancelStatus status)
    {
        PlotReactorManager manager = new PlotReactorManager();
        EndPlotEventArgs args = new EndPlotEventArgs((PlotCancelStatus)status);
        manager.raise_EndPlot(manager, args);
    }

    internal static unsafe void OnPlotCancelled(CPlotReactor* reactor)
    {
        // A cancellation carries no data, so a plain EventArgs is raised.
        EventArgs args = new EventArgs();
        PlotReactorManager manager = new PlotReactorManager();
        manager.raise_PlotCancelled(manager, args);
    }

    internal static unsafe void OnPageCancelled(CPlotReactor* reactor)
    {
        EventArgs args = new EventArgs();
        PlotReactorManager manager = new PlotReactorManager();
        manager.raise_PageCancelled(manager, args);
    }
}
