/*
 * Holds one managed method, registered either as a command or as a Lisp function, and routes calls
 * back through its owning GcMgdCmdClass. The constructor decodes the Lisp bit from the flag and
 * takes a function code from a counter shared by all instances. DefunWarpper registers the method,
 * and Dispose or UnDefunAll removes both registrations.
 */
namespace NordaRia.ApplicationServices {
	using System;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Security.Permissions;
	using System.Windows.Media.TextFormatting;

	using NordaRia.BoundaryRepresentation;
	using NordaRia.Colors;
	using NordaRia.DatabaseServices;
	using NordaRia.EditorInput;
	using NordaRia.Geometry;
	using NordaRia.GraphicsInterface;
	using NordaRia.MacroRecord;
	using NordaRia.Windows;
	using NordaRia.Windows.Data;
  using NordaRia.Runtime;

  internal partial class GcMdgCmdRun: IDisposable {
		protected GcMgdCmdClass m_pOverCmdClass;
		protected string m_globalName;
		protected string m_localName;
		protected string m_groupName;
		protected MethodInfo m_mi;
		protected bool m_bLisp;
		protected int m_flag;
		protected short m_funcode;
    protected Type m_contextMenuExtensionType;
		unsafe NordaRia.Windows.ContextMenuExtImpl* m_pCmImp;
		GCHandle m_gchHandle;
		/// <summary>
		/// Shared across all instances, and advanced only when a Lisp function is constructed.
		/// </summary>
		private static short msFunCode;

		public unsafe GcMdgCmdRun(GcMgdCmdClass pOverCmdClass, string localName, string globalName, string groupName, MethodInfo mi, int flag, Type contextMenuExtensionType) {
			m_pOverCmdClass = pOverCmdClass;
			m_localName = localName;
			m_globalName = globalName;
			m_groupName = groupName;
			m_mi = mi;
			m_flag = flag;
			// Bit 11 of the flag marks a Lisp function; for example, a flag of 0x800 marks one.
			m_bLisp = ((flag >> 11) & 1) != 0;
			// Example: with the counter at 5, a Lisp run gets code 5 and leaves the counter at 6,
			// while a non-Lisp run gets the current value without changing it.
			m_funcode = msFunCode;
			if(m_bLisp) {
				msFunCode = (short)(msFunCode + 1);
			}
			m_contextMenuExtensionType = contextMenuExtensionType;
			m_pCmImp = null;
		}

		private void UnDefunAll() {
			UnDefunCmdFun();
			UnDefunLispFun();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool DefunWarpper() {
			// Lisp registration is tried only when command registration reports false.
			bool isdefun = DefunCmdFun();
			if(!isdefun) {
				isdefun = DefunLispFun();
			}
			return isdefun;
		}

		private int LispWrapper() {
			// Passes true so the owner runs the method as a Lisp function; CmdWrapper passes
			// false.
			m_pOverCmdClass.Invoke(m_mi, true);
			return 1;
		}

		private void CmdWrapper() {
			m_pOverCmdClass.Invoke(m_mi, false);
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
			if(disposing) {
				UnDefunCmdFun();
				UnDefunLispFun();
			}
		}

		public void Dispose() {
			Dispose(true);
			System.GC.SuppressFinalize(this);
    }

	}

}
