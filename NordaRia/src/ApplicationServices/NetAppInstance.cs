/*
 * Pairs an extension application with the command classes loaded for it and passes Lisp definition
 * calls on to each of them.
 */
namespace NordaRia.ApplicationServices {
	using System;
	using System.Collections;
	using System.Runtime.InteropServices;
	using System.Security.Permissions;
  using NordaRia.Runtime;

	public partial class NetAppInstance: IDisposable {
		private IExtensionApplication m_app;
		private ArrayList m_commandClasses;

		public NetAppInstance(IExtensionApplication application) {
			// A null application is allowed and skips Initialize; if Initialize throws, the
			// constructor throws and no instance is produced.
			if(application != null) {
				application.Initialize();
			}
			m_app = application;
			m_commandClasses = new ArrayList();
		}

		public void DefunLisp() {
			// Each entry must be a GcMgdCmdClass, and an empty list does nothing.
			IEnumerator enumerator = m_commandClasses.GetEnumerator();
			if(enumerator.MoveNext()) {
				do {
					((GcMgdCmdClass)enumerator.Current).ReDefunLisp();
				}
				while(enumerator.MoveNext());
			}
		}

		public void UnDefunLisp() {
			IEnumerator enumerator = m_commandClasses.GetEnumerator();
			if(enumerator.MoveNext()) {
				do {
					((GcMgdCmdClass)enumerator.Current).UnDefunLisp();
				}
				while(enumerator.MoveNext());
			}
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
			if(disposing) {
				// Only explicit disposal releases the application; the finalizer path does nothing
				// here.
				ReleaseApplication();
			}
		}

		public void Dispose() {
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}

}
