/*
 * Owns the list of GcMdgCmdRun entries for one command class, registers or removes their Lisp
 * functions in bulk, and disposes every entry when it is disposed. Invoke passes a null target to
 * InvokeWorkerWithException, while the per-document subclass supplies an instance instead.
 */
namespace NordaRia.ApplicationServices {
	using System;
	using System.Collections;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Security.Permissions;
  using NordaRia.Runtime;

	internal partial class GcMgdCmdClass: IDisposable {
		/// <summary>
		/// Every element is cast to GcMdgCmdRun when walked, so anything else added here makes
		/// those loops throw InvalidCastException.
		/// </summary>
		protected readonly ArrayList m_CmdArray = new ArrayList();

		public GcMgdCmdClass() {
			m_CmdArray.Clear();
		}

		private void DisposeCommands() {
			IEnumerator enumerator = m_CmdArray.GetEnumerator();
			if(enumerator.MoveNext()) {
				do {
					((GcMdgCmdRun)enumerator.Current).Dispose();
				}
				while(enumerator.MoveNext());
			}
			// Cleared after disposal, so later bulk calls find no disposed entries.
			m_CmdArray.Clear();
		}

		public virtual void Invoke(MethodInfo mi, [MarshalAs(UnmanagedType.U1)] bool bLispFunction) {
			InvokeWorkerWithException(mi, null, bLispFunction);
		}
    
		public void ReDefunLisp() {
			IEnumerator enumerator = m_CmdArray.GetEnumerator();
			if(enumerator.MoveNext()) {
				do {
					((GcMdgCmdRun)enumerator.Current).DefunLispFun();
				}
				while(enumerator.MoveNext());
			}
		}

		public void UnDefunLisp() {
			IEnumerator enumerator = m_CmdArray.GetEnumerator();
			if(enumerator.MoveNext()) {
				do {
					((GcMdgCmdRun)enumerator.Current).UnDefunLispFun();
				}
				while(enumerator.MoveNext());
			}
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
			if(disposing) {
				DisposeCommands();
			}
		}

		public void Dispose() {
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}


	}

}
