using System;
using NordaRia.Geometry;

namespace NordaRia.PlottingServices
{
    /// <summary>
    /// Members after NoPlotYet take implicit values 0 through 4, so inserting a member there
    /// renumbers every later status.
    /// </summary>
    public enum AppPlotStatus
    {
        DwfFilePlotted = -3,
        PlottingMessage = -2,
        NoPlotYet = -1,
        PlotStart,
        ViewPlotLog,
        PlotSuccessful,
        PlotHadErrors,
        /**
         * The plot had a problem. An error message was displayed at the beginning of the plot.
         */
        PlotHadSystemError,
    }
    public delegate void BeginDocumentEventHandler(object sender, BeginDocumentEventArgs e);
    public delegate void BeginPageEventHandler(object sender, BeginPageEventArgs e);
    public delegate void BeginPlotEventHandler(object sender, BeginPlotEventArgs e);
    /// <summary>
    /// Bit flags so several problems can be reported together; Possible is 0 and means none.
    /// </summary>
    public enum CustomSizeResults
    {
        MustCreatePC3 = 1,
        RotationRequired = 2,
        /**
         * PC3 file directory is read-only.
         */
        PC3DirReadOnly = 4,
        UnknownErrPmpDir = 32,
        UnknownErrPC3File = 512,
        UnknownErrPmpFile = 1024,
        /**
         * Pmp file is read-only.
         */
        PmpFileReadOnly = 2048,
        DeviceLoadFailed = 8192,
        PmpDirMissing = 16,
        /// <summary>
        /// Pmp file directory is read-only.
        /// </summary>
        PmpDirReadOnly = 8,
        PC3FileReadOnly = 64,
        SizeTooBig = 128,
        /**
         * Exception.
         */
        Exception = 256,
        /**
         * Possible.
         */
        Possible = 0,
        WidthAndHeightMustBePositive = 4096,
    }
    public enum DeviceType
    {
        SystemPrinter = 0,
        PC3File = 1,
        OneOffConfig = 2,
        Uninitialized = -1,
    }
    public delegate void EndDocumentEventHandler(object sender, EndDocumentEventArgs e);
    public delegate void EndPageEventHandler(object sender, EndPageEventArgs e);
    public delegate void EndPlotEventHandler(object sender, EndPlotEventArgs e);
    /// <summary>
    /// Starts at 1, so the default value 0 of this enum matches no named member.
    /// </summary>
    public enum MatchingPolicy
    {
        MatchDisabled = 1,
        MatchEnabled = 2,
        MatchEnabledCustom = 3,
        MatchEnabledTemporaryCustom = 4,
    }
    /// <summary>
    /// Each field that differed sets its own bit; NoChanges is 0 when none did.
    /// </summary>
    public enum MergeStatus
    {
        PlotConfigurationName = 1,
        PlotPaperMargins = 2,
        PlotPaperSize = 4,
        CanonicalMediaName = 8,
        PlotOrigin = 16,
        PlotPaperUnits = 32,
        PlotViewportBorders = 64,
        PlotPlotStyles = 128,
        ShowPlotStyles = 256,
        PlotRotation = 512,
        PlotCentered = 1024,
        PlotHidden = 2048,
        Scale = 262144,
        ShadePlot = 4096,
        ShadePlotResLevel = 8192,
        ShadePlotCustomDpi = 16384,
        PlotType = 32768,
        PlotWindowArea = 65536,
        PlotViewName = 131072,
        NoChanges = 0,
        CurrentStyleSheet = 524288,
        ScaleLineWeights = 1048576,
        PrintLineWeights = 2097152,
        DrawViewportsFirst = 0x400000,
    }
    public delegate void PageCancelledEventHandler(object sender, EventArgs e);
    public enum PlotCancelStatus
    {
        /// <summary>
        /// A count placed after the real statuses (0 to 2), not a status of its own.
        /// </summary>
        CancelStatusCount = 3,
        CanceledByCaller = 1,
        CanceledByCancelAllButton = 2,
        Continue = 0,
    }
    public delegate void PlotCancelledEventHandler(object sender, EventArgs e);
    /// <summary>
    /// Indexes run 0 to 9; MessageCount is 10 and serves as an array length, not a message.
    /// </summary>
    public enum PlotMessageIndex
    {
        // String 1: Sheet name.
        SheetName = 1,
        // String 2: Sheet name tool tip.
        SheetNameToolTip = 2,
        // String 3: Status string.
        Status = 3,
        // String 4: Sheet Progress Bar Caption.
        SheetProgressCaption = 4,
        // String 5: Sheet Set Progress Bar Caption.
        SheetSetProgressCaption = 5,
        MessageCanceling = 6,
        MessageCancelingCurrent = 7,
        // String 8: Cancel sheet label shown in cancel dialog box.
        CancelSheetButtonMessage = 8,
        // String 9: Cancel Job label shown in cancel dialog box.
        CancelJobButtonMessage = 9,
        // Total string index count.
        MessageCount = 10,
        // String 0. Dialog title.
        DialogTitle = 0,
    }
    public enum PlotToFileCapability
    {
        NoPlotToFile = 0,
        PlotToFileAllowed = 1,
        MustPlotToFile = 2,
    }
    public enum PlotType
    {
        Plot = 0,
        BackgroundPackaging = 2,
        BackgroundPlot = 3,
        Preview = 1,
    }

    public enum PreviewEndPlotStatus
    {
        Normal = 0,
        // The sheet should be plotted.
        Plot = 1,
        Cancel = 2,
        Next = 3,
        // Preview the previous sheet.
        Previous = 4,
    }
    /// <summary>
    /// Bit values, so several requests can be ORed together.
    /// </summary>
    public enum PreviewEngineFlags
    {
        // We want to plot.
        Plot = 1,
        // We want to move to the next sheet.
        NextSheet = 2,
        // We want to move to the previous sheet.
        PreviousSheet = 4,
    }
    public enum ProcessPlotState
    {
        NotPlotting = 0,
        // The plot is in progress.
        ForegroundPlotting = 1,
        BackgroundPlotting = 2,
    }
    public enum RefreshCode
    {
        RefreshDevicesList = 1,
        RefreshStyleList = 2,
        RefreshSystemDevicesList = 3,
        RefreshPC3DevicesList = 4,
        All = 0,
    }
    public enum SheetCancelStatus
    {
        CanceledByCancelButton = 1,
        CanceledByCancelAllButton = 2,
        CanceledByCaller = 3,
        Continue = 0,
    }
    public enum SheetType
    {
        // DWF file containing only one sheet.
        SingleDwf = 0,
        // DWF file containing many sheets.
        MultiDwf = 1,
        // Original device (e.g. printer) built-in support.
        OriginalDevice = 2,
        SingleDwfx = 3,
        MultiDwfx = 4,
        SinglePdf = 5,
        MultiPdf = 6,
    }
    public enum StdConfiguration
    {
        NoneDevice = 0,
        DefaultWindowsSysPrinter = 1,
        Dwf6ePlot = 2,
        DwfEplotOptForPlotting = 3,
        DwfEplotOptForViewing = 4,
        PublishToWebDwf = 5,
        // The PublishToWebJpg plot configuration specifies CAD to generate a set of JPEG files and an HTML index page for each layout.
        PublishToWebJpg = 6,
        PublishToWebPng = 7,
        DWFxePlot = 8,
        PublishToWebDWFx = 9,
    }
}
