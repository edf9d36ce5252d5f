/*
 * Defines the value sets and callback signatures that editor input works with, plus the
 * event-handler delegates raised around prompts, selection and dragging. The value sets cover
 * cursor shapes, drag and sampler results, snap and input-control masks, point history bits,
 * selection flags and modes, and prompt statuses. Many enums are masks built from powers of two,
 * so callers combine members with | and test them with &. Others are plain codes where only
 * equality matters.
 */
using System.Linq;
using NordaRia.DatabaseServices;
using NordaRia.Geometry;
using System.Runtime.InteropServices;
using NordaRia.Internal;
using NordaRia.Runtime;
using NordaRia.GraphicsInterface;
using NordaRia.Colors;
using NordaRia.Windows;

namespace NordaRia.EditorInput
{
    /// <summary>
    /// Codes run without a gap from -1 to 12. NoSpecialCursor is the only negative one, and
    /// Crosshair is 0, so it is what default(CursorType) yields.
    /// </summary>
    public enum CursorType
    {
        CrosshairDashed = 12,
        PickfirstOrGrips = 11,
        EntitySelectNoPerspective = 10,
        Parallelogram = 9,
        EntitySelect = 8,
        Invisible = 7,
        CrosshairNoRotate = 6,
        RotatedCrosshair = 5,
        TargetBox = 4,
        NotRotated = 3,
        RubberBand = 2,
        RectangularCursor = 1,
        Crosshair = 0,
        NoSpecialCursor = -1
    }
    /// <summary>
    /// The matrix is passed by ref so the callback can write the transform it computed back to the
    /// caller, alongside the SamplerStatus it returns.
    /// </summary>
    public delegate SamplerStatus DragCallback(Point3d current, ref Matrix3d xform);
    public enum DragCursor
    {
        None = 1,
        Normal = 0,
        Selection = 2
    }

    public delegate void DraggingEndedEventHandler(object sender, DraggingEndedEventArgs e);
    public delegate void DraggingEventHandler(object sender, DraggingEventArgs e);
    /// <summary>
    /// Each member is a distinct power of two, so snaps are combined with |; for example, End |
    /// Middle | Center gives 1 + 2 + 4 = 7. There is no [Flags] attribute, so a combined value
    /// prints as its number.
    /// </summary>
    public enum ObjectSnapMasks
    {
        Middle = 2,
        Immediate = 65536,
        NoneOverride = 2097152,
        RelativePolar = 1048576,
        RelativeCartesian = 524288,
        DisablePerpendicular = 262144,
        AllowTangent = 131072,
        ApparentIntersection = 2048,
        Quick = 1024,
        Near = 512,
        Tangent = 256,
        Perpendicular = 128,
        Insertion = 64,
        Intersection = 32,
        Quadrant = 16,
        Node = 8,
        End = 1,
        Center = 4,
    }
    public enum PickPointKind
    {
        LineSegment = 2,
        InfiniteLine = 0,
        Ray = 1
    }
    public delegate void PointFilterEventHandler(object sender, PointFilterEventArgs e);
    public enum PointHistoryBits
    {
        /**
         * Ortho mode was active during the Pick operation.
         */
        Ortho = 32,
        NotInteractive = 1048576,
        FromKeyboard = 524288,
        /// <summary>
        /// CoordinatePending is the union of the three pending bits, 65536 + 131072 + 262144 =
        /// 458752, so (bits &amp; CoordinatePending) != 0 when any coordinate is still pending.
        /// </summary>
        CoordinatePending = 458752,
        ZPending = 262144,
        YPending = 131072,
        XPending = 65536,
        PickAborted = 32768,
        UsedObjectSnapBox = 16384,
        UsedPickBox = 8192,
        /// <summary>
        /// Because it is zero, DidNotPick cannot be tested with &amp;, and HasFlag(DidNotPick)
        /// returns true for every value. Compare the masked value to zero to test for it.
        /// </summary>
        DidNotPick = 0,
        /// <summary>
        /// PickMask is 8192 + 16384 + 32768. It covers UsedPickBox, UsedObjectSnapBox and
        /// PickAborted but not ForcedPick (4096), so (bits &amp; PickMask) == 0 means none of those
        /// three is set.
        /// </summary>
        PickMask = 57344,
        ForcedPick = 4096,
        AppFiltered = 2048,
        Aligned = 1024,
        /**
         * The user had the <SHIFT> key active for PolarAngle snapping.
         */
        PolarAngle = 256,
        ObjectSnapped = 128,
        /**
         * The point was cycling from queue during the Pick operation.
         */
        CyclingPoint = 64,
        CartSnapped = 16,
        Gripped = 8,
        /**
         * This is the LASTPOINT.
         */
        LastPoint = 4,
        NotDigitizer = 2,
        /**
         * The point came from a 3D pointing device that was attached to a tablet.
         */
        Tablet = 1
    }
    public delegate void PointMonitorEventHandler(object sender, PointMonitorEventArgs e);
    public delegate void PromptAngleOptionsEventHandler(object sender, PromptAngleOptionsEventArgs e);
    public delegate void PromptDistanceOptionsEventHandler(object sender, PromptDistanceOptionsEventArgs e);
    public delegate void PromptDoubleOptionsEventHandler(object sender, PromptDoubleOptionsEventArgs e);
    public delegate void PromptDoubleResultEventHandler(object sender, PromptDoubleResultEventArgs e);
    public delegate void PromptEntityOptionsEventHandler(object sender, PromptEntityOptionsEventArgs e);
    public delegate void PromptEntityResultEventHandler(object sender, PromptEntityResultEventArgs e);

    /// <summary>
    /// AllowUrls is 0 and adds no bit when ORed in, so its presence cannot be detected from a
    /// combined value. OpenFile sits apart at 65536.
    /// </summary>
    internal enum PromptFileFlags
    {
        LineSegment = 2,
        DeriveInitialFilenameFromDrawingName = 64,
        ForceOverwriteWarningForScriptsAndLisp = 32,
        // display Save Options item in browser menu
        DisplaySaveOptionsMenuItem = 16,
        // search trusted and support path
        SearchPathW = 8,
        // allow transfer of remote files
        TransferRemoteFiles = 4,
        PreferCommandLine = 1,
        AllowUrls = 0,
        OpenFile = 65536
    }
    public delegate void PromptForEntityEndingEventHandler(object sender, PromptForEntityEndingEventArgs e);
    public delegate void PromptForSelectionEndingEventHandler(object sender, PromptForSelectionEndingEventArgs e);
    public delegate void PromptIntegerOptionsEventHandler(object sender, PromptIntegerOptionsEventArgs e);
    public delegate void PromptIntegerResultEventHandler(object sender, PromptIntegerResultEventArgs e);
    public delegate void PromptKeywordOptionsEventHandler(object sender, PromptKeywordOptionsEventArgs e);
    public delegate void PromptNestedEntityOptionsEventHandler(object sender, PromptNestedEntityOptionsEventArgs e);
    public delegate void PromptNestedEntityResultEventHandler(object sender, PromptNestedEntityResultEventArgs e);
    public delegate void PromptPointOptionsEventHandler(object sender, PromptPointOptionsEventArgs e);
    public delegate void PromptPointResultEventHandler(object sender, PromptPointResultEventArgs e);
    public delegate void PromptSelectionOptionsEventHandler(object sender, PromptSelectionOptionsEventArgs e);
    public delegate void PromptSelectionResultEventHandler(object sender, PromptSelectionResultEventArgs e);
    /// <summary>
    /// Error, Cancel and Keyword are negative and the rest are positive, so a sign test on the raw
    /// value groups Keyword with Cancel and Error. Compare against a specific member when that
    /// difference matters.
    /// </summary>
    public enum PromptStatus
    {
        // default return status
        None = 5000,
        Other = 5028,
        Modeless = 5027,
        Keyword = -5005,
        Cancel = -5002,
        // input is acceptable
        OK = 5100,
        Error = -5001
    }
    public delegate void PromptStringOptionsEventHandler(object sender, PromptStringOptionsEventArgs e);
    public delegate void PromptStringResultEventHandler(object sender, PromptStringResultEventArgs e);
    public delegate void RolloverEventHandler(object sender, RolloverEventArgs e);
    /// <summary>
    /// Cdecl means the native caller clears the arguments from the stack. A delegate passed out as
    /// a function pointer has to stay referenced from managed code for as long as native code may
    /// call it, or the garbage collector can reclaim it.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal unsafe delegate resbuf* SSSetCallback(char* p0);
    public enum SamplerStatus
    {
        Cancel = 2,
        NoChange = 1,
        OK = 0
    }
    public delegate void SelectionAddedEventHandler(object sender, SelectionAddedEventArgs e);
    /// <summary>
    /// Bits 1 through 512 are each used once, with Undo (256) filling the gap between SubSelection
    /// and FailedPickAuto. Normal is 0, and Duplicates | SinglePick is 2 + 16 = 18.
    /// </summary>
    public enum SelectionFlags
    {
        FailedPickAuto = 512,
        SubSelection = 128,
        PreviousSet = 64,
        PickfirstSet = 32,
        SinglePick = 16,

        SubEntities = 8,
        NestedEntities = 4,
        Duplicates = 2,
        PickPoints = 1,
        Normal = 0,
        Undo = 256,
    }
    public enum SelectionMethod
    {
        Unavailable = -1,
        SubEntity = 5,
        Fence = 4,
        Crossing = 3,
        Window = 2,
        NonGraphical = 0,
        PickPoint = 1
    }
    public enum SelectionMode
    {
        Multiple = 15,
        Previous = 14,
        Extents = 12,
        Every = 11,
        Pick = 10,
        WindowPolygon = 9,
        CrossingPolygon = 8,
        FencePolyline = 7,
        Last = 4,
        Box = 3,
        Crossing = 2,
        Window = 1,
        Group = 13,
        All = 6,
        Entity = 5,
    }
    public delegate void SelectionRemovedEventHandler(object sender, SelectionRemovedEventArgs e);
    public delegate void SelectionTextInputEventHandler(object sender, SelectionTextInputEventArgs e);
    /// <summary>
    /// Bits combine as in the other masks; for example, NullResponseAccepted |
    /// NoZeroResponseAccepted | NoNegativeResponseAccepted is 2 + 32 + 64 = 98. 16384 is the one
    /// power of two up to 65536 that no member uses.
    /// </summary>
    public enum UserInputControls
    {
        DisableDirectDistanceInput = 65536,
        /**
         * Use the point's Z component as the base elevation
         */
        UseBasePointElevation = 32768,
        NoZDirectionOrtho = 8192,
        GovernedByUCSDetect = 4096,
        AcceptOtherInputString = 2048,
        InitialBlankTerminatesInput = 1024,
        AnyBlankTerminatesInput = 512,
        AcceptMouseUpAsPoint = 256,
        Accept3dCoordinates = 128,
        NoNegativeResponseAccepted = 64,
        NoZeroResponseAccepted = 32,
        NoDwgLimitsChecking = 16,
        DoNotUpdateLastPoint = 8,
        /**
         * Do not echo Cancel when a Ctrl-C is sent
         */
        DoNotEchoCancelForCtrlC = 4,
        NullResponseAccepted = 2,
        GovernedByOrthoMode = 1
    }
}
