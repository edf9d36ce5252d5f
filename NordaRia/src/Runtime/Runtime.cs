using System;
using NordaRia.ApplicationServices;
using NordaRia.DatabaseServices;
using NordaRia.EditorInput;
using NordaRia.Geometry;

namespace NordaRia.Runtime
{
    /// <summary>
    /// Current is -1, meaning use the drawing's current setting instead of a fixed format.
    /// </summary>
    public enum AngularUnitFormat
    {
        Current = -1,
        Degrees = 0,
        DegreesMinutesSeconds = 1,
        Grads = 2,
        Radians = 3,
        Surveyor = 4
    }
    /// <summary>
    /// Flag values combine with OR; Modal is 0, so it is the result when no other flag is set and
    /// cannot be tested with AND.
    /// </summary>
    [Flags]
    public enum CommandFlags
    {
        /**
         * A mask that is associated with the command definition of the REDRAW command.
         * The flag indicates that the REDRAW command has been enabled.
         */
        Redraw = 4,
        /**
         * A mask that is associated with the command definition of transparent commands.
         * The flag indicates that 'Transparent' has been enabled,
         * and 'Transparent' is a special execution mode that allows users to execute a command while they are interactively using another command.
         */
        Transparent = 1,
        /**
         * A mask that is associated with the command definition of an action macro.
         * The flag indicates that the action macro has been enabled.
         */
        ActionMacro = 134217728,
        /**
         * A mask that is associated with the command definition.
         * The flag indicates that the command cannot MenuItemTreeValue recorded into an action recording.
         */
        NoActionRecording = 67108864,
        /**
         * A mask that is associated with the command definition.
         * The flag indicates that the command is disallowed to open the Block Editor window.
         */
        NoBlockEditor = 33554432,
        /// <summary>
        /// Flags from 65536 up to 134217728 are single bits above the low mode flags and can be
        /// combined freely with them.
        /// </summary>
        NoUndoMarker = 16777216,
        NoHistory = 8388608,
        Interruptible = 4194304,
        Session = 2097152,
        DocExclusiveLock = 1048576,
        DocReadLock = 524288,
        NoInternalLock = 131072,
        NoNewStack = 65536,
        /**
         * An internal flag that indicates that a command is defined in AutoLISP code. In GRX, the flag is also reserved for a similar purpose.
         */
        Defun = 2048,
        /**
         * A mask that is associated with the command definition.
         * The flag indicates that the command handler of the command is being invoked.
         */
        InProgress = 1024,
        Undefined = 512,
        NoOem = 256,
        PlotOnly = 128,
        NoPaperSpace = 64,
        NoTileMode = 32,
        NoMultiple = 16,
        NoPerspective = 8,
        UsePickSet = 2,
        Modal = 0
    }
    /// <summary>
    /// Values are not in numeric order and Current is -1, meaning use the drawing's current
    /// setting.
    /// </summary>
    public enum DistanceUnitFormat
    {
        Current = -1,
        Scientific = 1,
        Engineering = 3,
        Architectural = 4,
        Fractional = 5,
        Decimal = 2
    }
    public interface ICommandLineCallable
    {
        Type ContextMenuExtensionType { get; }
        CommandFlags Flags { get; }
        string GlobalName { get; }
        string GroupName { get; }
        string HelpFileName { get; }
        string HelpTopic { get; }
        string LocalizedNameId { get; }
    }
    /// <summary>
    /// Marked [Flags] but the values are type codes near 5000, not bits; compare for equality,
    /// since ORing two codes yields no meaningful type.
    /// </summary>
    [Flags]
    public enum LispDataType
    {
        /// <summary>
        /// Void is 5014, so a handler with no result still reports a type code rather than 0.
        /// </summary>
        Void = 5014,
        Int32 = 5010,
        Int16 = 5003,
        Double = 5001,
        Angle = 5004,
        Point3d = 5009,
        Point2d = 5002,
        ObjectId = 5006,
        None = 5000,
        Text = 5005,
        T_atom = 5021,
        SelectionSet = 5007,
        Orientation = 5008,
        Nil = 5019,
        ListEnd = 5017,
        ListBegin = 5016,
        DottedPair = 5018
    }

}
