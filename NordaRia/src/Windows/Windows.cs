using System;
using NordaRia.Runtime;
using NordaRia.EditorInput;

namespace NordaRia.Windows
{
    /// <summary>
    /// Values are not declared in numeric order and 24 is All, not a pane; new panes need values
    /// not already taken.
    /// </summary>
    public enum DefaultPane
    {
        LineWeight = 7,
        /**
         * The mode macro pane. It displays messages describing the current drawing state and settings, if any.
         */
        ModeMacro = 0,
        /**
         * The cursor coordinates pane. It displays messages describing the current cursor location.
         */
        CursorCoordinates = 1,
        /**
         * The snap pane.
         */
        Snap = 2,
        /**
         * The ortho pane.
         */
        Ortho = 4,
        /**
         * The polar pane.
         */
        Polar = 5,
        /**
         * The object tracking pane.
         */
        ObjectTrack = 6,
        /**
         * The model/paper pane.
         */
        PaperModel = 8,
        /**
         * The paper/model pane.
         */
        Paper = 9,
        /**
         * The object snap pane.
         */
        ObjectSnap = 11,
        /**
         * The spacer that separates panes for UI display-saving purposes.
         */
        Spacer = 14,
        ViewportMaximizePrevious = 15,
        ViewportMaximize = 16,
        ViewportMaximizeNext = 17,
        DynamicInput = 18,
        DynamicUcs = 19,
        /**
         * The layout/model icons pane.
         */
        LayoutModelIcons = 20,
        /**
         * The model icon pane.
         */
        ModelIcon = 21,
        /**
         * The layout icon pane.
         */
        LayoutIcon = 22,
        /**
         * The layout more icon pane.
         */
        LayoutMoreIcon = 23,
        /**
         * The table pane.
         */
        Table = 13,
        /**
         * The grid pane.
         */
        Grid = 3,
        /**
         * The model pane.
         */
        Model = 10,
        /**
         * The float pane.
         */
        Float = 12,

        /**
         * All panes. The system uses this to retrieve the states of all panes
         * without having to specify a particular pane.
         */
        All = 24
    }
    /// <summary>
    /// Side values sit in bits 12 to 15 and can be ORed to allow docking on several sides; None is
    /// 0.
    /// </summary>
    public enum DockSides
    {
        Left = 4096,
        Top = 8192,
        Right = 16384,
        Bottom = 32768,
        None = 0
    }
    public enum IconType
    {
        None = 0,
        Information = 1,
        Critical = 2,
        Warning = 3
    }
    public delegate void PaletteActivatedEventHandler(object sender, PaletteActivatedEventArgs e);
    public delegate void PaletteAddContextMenuEventHandler(object sender, PaletteAddContextMenuEventArgs e);
    public delegate void PalettePersistEventHandler(object sender, PalettePersistEventArgs e);
    public delegate void PaletteSetDestroyEventHandler(object sender, EventArgs e);
    public delegate void PaletteSetHelpEventHandler(object sender, PaletteSetHelpEventArgs e);
    public delegate void PaletteSetMoveEventHandler(object sender, PaletteSetMoveEventArgs e);
    public delegate void PaletteSetShowDockBarEventHandler(object sender, PaletteShowDockBarEventArgs e);
    public delegate void PaletteSetSizeEventHandler(object sender, PaletteSetSizeEventArgs e);
    public delegate void PaletteSetStateEventHandler(object sender, PaletteSetStateEventArgs e);
    /// <summary>
    /// Style bits combine with OR; there is no zero member, so a value of 0 has no name.
    /// </summary>
    public enum PaletteSetStyles
    {
        ShowAutoHideButton = 2,
        ShowPropertiesMenu = 4,
        NameEditable = 16,
        Snappable = 32,
        ShowTabForSingle = 64,
        UsePaletteNameAsTitleForSingle = 128,
        SingleRowDock = 512,
        Notify = 1024,
        ShowCloseButton = 8
    }
    public enum PaletteSetTitleBarLocation
    {
        Left,
        Right
    }
    public delegate void PaletteSetTitleBarLocationChangeEventHandler(object sender, EventArgs e);
    /// <summary>
    /// Normal is 8, so a pane with no style has value 0, which has no name.
    /// </summary>
    public enum PaneStyles
    {
        NoBorders = 1,
        /**
         * The pane is popped out to the main desktop. Users can navigate this pop-out tab by keyboard.
         */
        PopOut = 2,
        Stretch = 4,
        Command = 16,
        PopUp = 32,
        Normal = 8
    }
    /// <summary>
    /// Values 2 and 3 are unused; ThemeChange is 4.
    /// </summary>
    public enum StateEventIndex
    {
        ThemeChange = 4,
        /**
         * Occurs when the PaletteSet is being hidden.
         */
        Hide = 0,
        /**
         * Occurs when the PaletteSet is being shown.
         */
        Show = 1
    }
    public delegate void StatusBarMouseDownEventHandler(object sender, StatusBarMouseDownEventArgs e);
    /// <summary>
    /// Values run 0 to 6 in declared order; FailedToCreate is 0 and so is also the default of an
    /// unset value.
    /// </summary>
    public enum TrayItemBubbleWindowCloseReason
    {
        FailedToCreate = 0,
        NoIcons = 1,
        NoNotifications = 2,
        ClosedByUser = 3,
        TimedOut = 4,
        HyperlinkClicked = 5,
        DocumentDeactivated = 6
    }
    public delegate void TrayItemBubbleWindowClosedEventHandler(object sender, TrayItemBubbleWindowClosedEventArgs e);
}
