/*
 * Declares the delegate signatures for application events and callbacks, the internal handler
 * shapes for commands and Lisp functions, and one interface for reading and writing nested
 * configuration sections. Nothing here runs on its own. Each type fixes the signature that a
 * subscriber or registered handler must match, and the MarshalAs attributes fix how bool results
 * cross into native code.
 */
using System.Runtime.InteropServices;
using NordaRia.DatabaseServices;
using NordaRia.Internal;

namespace NordaRia.ApplicationServices
{
    public delegate void DocumentLockModeWillChangeEventHandler(object sender, DocumentLockModeWillChangeEventArgs e);
    public delegate void ExecuteInApplicationContextCallback(object userData);
    internal delegate void GcCmdHandler();
    internal delegate void GcCmdWapper();
    /// <summary>
    /// Each Lisp handler receives all of its arguments as one ResultBuffer. This form returns
    /// object, and the typed variants down to GcLispHandlerVoid differ only in their return type.
    /// </summary>
    internal delegate object GcLispHandler(ResultBuffer args);
    /// <summary>
    /// U1 makes the bool cross the native boundary as one byte instead of the default four-byte
    /// BOOL, so the native side must read a single byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal delegate bool GcLispHandlerBoolean(ResultBuffer args);
    internal delegate double GcLispHandlerDouble(ResultBuffer args);
    internal delegate int GcLispHandlerInt32(ResultBuffer args);
    internal delegate ObjectId GcLispHandlerObjectId(ResultBuffer args);
    internal delegate Geometry.Point3d GcLispHandlerPoint3d(ResultBuffer args);
    internal delegate TypedValue GcLispHandlerTypedValue(ResultBuffer args);
    internal delegate void GcLispHandlerVoid(ResultBuffer args);
    internal delegate int GcLispWapper();
    public interface IConfigurationSection
    {
        IConfigurationSection CreateSubsection(string name);
        IConfigurationSection OpenSubsection(string name);
        [return: MarshalAs(UnmanagedType.U1)]
        bool ContainsSubsection(string name);
        void DeleteSubsection(string name);
        object ReadProperty(string name, object defaultValue);
        void WriteProperty(string name, object value);
        [return: MarshalAs(UnmanagedType.U1)]
        bool Contains(string name);
        void Delete(string name);
        void Close();
        bool IsReadOnly { [return: MarshalAs(UnmanagedType.U1)]get; }
    }
    public delegate void LispWillStartEventHandler(object sender, LispWillStartEventArgs e);
    public delegate void PreTranslateMessageEventHandler(object sender, PreTranslateMessageEventArgs e);
    public delegate void ProfileEventHandler(object sender, ProfileEventArgs e);
    public delegate void SystemVariableChangedEventHandler(object sender, SystemVariableChangedEventArgs e);
    public delegate void SystemVariableChangingEventHandler(object sender, SystemVariableChangingEventArgs e);
    public delegate void TabbedDialogAction();
    public delegate void TabbedDialogEventHandler(object sender, TabbedDialogEventArgs e);
    public delegate void UnknownCommandEventHandler(object sender, UnknownCommandEventArgs e);

}
