using System;

namespace NordaRia.PlottingServices
{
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

    internal sealed class PlotReactorManager
    {
        internal void raise_BeginPlot(object sender, BeginPlotEventArgs e) { throw new NotImplementedException(); }
        internal void raise_BeginDocument(object sender, BeginDocumentEventArgs e) { throw new NotImplementedException(); }
        internal void raise_BeginPage(object sender, BeginPageEventArgs e) { throw new NotImplementedException(); }
        internal void raise_EndPage(object sender, EndPageEventArgs e) { throw new NotImplementedException(); }
        internal void raise_EndDocument(object sender, EndDocumentEventArgs e) { throw new NotImplementedException(); }
        internal void raise_EndPlot(object sender, EndPlotEventArgs e) { throw new NotImplementedException(); }
        internal void raise_PlotCancelled(object sender, EventArgs e) { throw new NotImplementedException(); }
        internal void raise_PageCancelled(object sender, EventArgs e) { throw new NotImplementedException(); }
    }
}
