/*
 * Carries plot-progress notifications from the host to managed subscribers. Each event-argument
 * class holds the values of one notification in read-only properties, set through an internal
 * constructor, so only this assembly creates them. PlotReactorManager keeps its subscribers in
 * static delegate fields, so the add/remove accessors and raise_ methods of every instance reach
 * the same lists. Raising an event that has no subscriber does nothing.
 */
using System;

namespace NordaRia.PlottingServices
{
    /// <summary>
    /// Pairs the PlotProgress of the running job with its PlotType. Each property shares its type's
    /// name, and C# resolves that name as the type in the constructor's parameter list.
    /// </summary>
    public sealed class BeginPlotEventArgs : EventArgs
    {
        internal BeginPlotEventArgs(PlotProgress plotProgress, PlotType plotType)
        {
            PlotProgress = plotProgress;
            PlotType = plotType;
        }

        public PlotProgress PlotProgress { get; }

        public PlotType PlotType { get; }
    }

    /// <summary>
    /// EndDocument and EndPlot both report a PlotCancelStatus, while EndPage reports the per-sheet
    /// SheetCancelStatus.
    /// </summary>
    public sealed class EndDocumentEventArgs : EventArgs
    {
        internal EndDocumentEventArgs(PlotCancelStatus status)
        {
            Status = status;
        }

        public PlotCancelStatus Status { get; }
    }

    public sealed class EndPageEventArgs : EventArgs
    {
        internal EndPageEventArgs(SheetCancelStatus status)
        {
            Status = status;
        }

        public SheetCancelStatus Status { get; }
    }

    public sealed class EndPlotEventArgs : EventArgs
    {
        internal EndPlotEventArgs(PlotCancelStatus status)
        {
            Status = status;
        }

        public PlotCancelStatus Status { get; }
    }

    public sealed class DsdData
    {
    }

    public sealed class PlotLogger
    {
    }

    /// <summary>
    /// The plot reactor's events. The host raises each notification on a fresh manager, so the
    /// handlers are kept for all instances: a plug-in subscribes on any manager of its own.
    /// </summary>
    public sealed class PlotReactorManager
    {
        /// <summary>
        /// These are static, so a handler added through one manager also fires when any other
        /// manager raises the event.
        /// </summary>
        static BeginPlotEventHandler s_beginPlot;
        static BeginDocumentEventHandler s_beginDocument;
        static BeginPageEventHandler s_beginPage;
        static EndPageEventHandler s_endPage;
        static EndDocumentEventHandler s_endDocument;
        static EndPlotEventHandler s_endPlot;
        static PlotCancelledEventHandler s_plotCancelled;
        static PageCancelledEventHandler s_pageCancelled;

        /// <summary>
        /// The accessors combine into and remove from the shared delegates. Removing a handler that
        /// was never added leaves the list unchanged, and a handler added twice runs twice.
        /// </summary>
        public event BeginPlotEventHandler BeginPlot { add { s_beginPlot += value; } remove { s_beginPlot -= value; } }
        public event BeginDocumentEventHandler BeginDocument { add { s_beginDocument += value; } remove { s_beginDocument -= value; } }
        public event BeginPageEventHandler BeginPage { add { s_beginPage += value; } remove { s_beginPage -= value; } }
        public event EndPageEventHandler EndPage { add { s_endPage += value; } remove { s_endPage -= value; } }
        public event EndDocumentEventHandler EndDocument { add { s_endDocument += value; } remove { s_endDocument -= value; } }
        public event EndPlotEventHandler EndPlot { add { s_endPlot += value; } remove { s_endPlot -= value; } }
        public event PlotCancelledEventHandler PlotCancelled { add { s_plotCancelled += value; } remove { s_plotCancelled -= value; } }
        public event PageCancelledEventHandler PageCancelled { add { s_pageCancelled += value; } remove { s_pageCancelled -= value; } }

        /// <summary>
        /// A null delegate means there are no subscribers, and nothing happens. Handlers run in the
        /// order they were added, and an exception from one of them stops the rest. The sender
        /// passed in is given to handlers as it is, not this manager.
        /// </summary>
        internal void raise_BeginPlot(object sender, BeginPlotEventArgs e) { s_beginPlot?.Invoke(sender, e); }
        internal void raise_BeginDocument(object sender, BeginDocumentEventArgs e) { s_beginDocument?.Invoke(sender, e); }
        internal void raise_BeginPage(object sender, BeginPageEventArgs e) { s_beginPage?.Invoke(sender, e); }
        internal void raise_EndPage(object sender, EndPageEventArgs e) { s_endPage?.Invoke(sender, e); }
        internal void raise_EndDocument(object sender, EndDocumentEventArgs e) { s_endDocument?.Invoke(sender, e); }
        internal void raise_EndPlot(object sender, EndPlotEventArgs e) { s_endPlot?.Invoke(sender, e); }
        /// <summary>
        /// The cancel notifications carry plain EventArgs, with no status.
        /// </summary>
        internal void raise_PlotCancelled(object sender, EventArgs e) { s_plotCancelled?.Invoke(sender, e); }
        internal void raise_PageCancelled(object sender, EventArgs e) { s_pageCancelled?.Invoke(sender, e); }
    }
}
