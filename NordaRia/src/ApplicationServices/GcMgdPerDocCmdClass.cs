/*
 * Gives each open document its own instance of the command class and tracks which documents
 * already have Lisp functions defined. Document manager events keep both collections current:
 * destroying a document drops its entries, and activating an untracked document records it and
 * calls DotNetLoader.DefunLisp. Dispose unsubscribes those handlers before disposing the commands.
 */
namespace NordaRia.ApplicationServices {
	using System;
	using System.Collections;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Security.Permissions;
  using System.Runtime.ExceptionServices;
  using NordaRia.Runtime;


	internal class GcMgdPerDocCmdClass: GcMgdCmdClass {
		protected readonly Hashtable m_PerdocMap;
		protected readonly ArrayList m_LispDocList;

		/// <summary>
		/// Hashtable.Remove ignores a missing key, and ArrayList.Remove drops only the first
		/// matching entry.
		/// </summary>
		protected void OnDocumentToBeDestroyed(object sender, DocumentCollectionEventArgs e) {
			m_PerdocMap.Remove(e.Document);
			m_LispDocList.Remove(e.Document);
		}

		protected void OnDocumentActivated(object sender, DocumentCollectionEventArgs e) {
			if(!HasDocument(e.Document)) {
				Document document = e.Document;
				if(document != null) {
					m_LispDocList.Add(document);
				}
				DotNetLoader.DefunLisp();
			}
		}

		public GcMgdPerDocCmdClass() {
			m_PerdocMap = new Hashtable();
			m_LispDocList = new ArrayList();
			bool isSuc = false;
			// If a subscription throws, the finally block disposes the base command list before
			// the exception leaves the constructor.
			try {
				m_PerdocMap.Clear();
				Application.DocumentManager.DocumentToBeDestroyed += new DocumentCollectionEventHandler(OnDocumentToBeDestroyed);
				m_LispDocList.Clear();
				Application.DocumentManager.DocumentActivated += new DocumentCollectionEventHandler(OnDocumentActivated);
				isSuc = true;
			}
			finally {
				if(!isSuc) {
					base.Dispose(true);
				}
			}
		}

		private void CleanUp() {
			// A fresh delegate still unsubscribes, because delegates compare equal by target and
			// method.
			Application.DocumentManager.DocumentToBeDestroyed -= new DocumentCollectionEventHandler(OnDocumentToBeDestroyed);
			m_PerdocMap.Clear();
			Application.DocumentManager.DocumentActivated -= new DocumentCollectionEventHandler(OnDocumentActivated);
			m_LispDocList.Clear();
		}

		public override void Invoke(MethodInfo mi, [MarshalAs(UnmanagedType.U1)] bool bLispFunction) {
			object target;
			Document mdiActiveDocument = Application.DocumentManager.MdiActiveDocument;
			// With no active document, a new instance is created on every call and is never
			// cached.
			if (mdiActiveDocument == null) {
				target = Activator.CreateInstance(mi.ReflectedType);
			} else {
				// The Hashtable indexer yields null for a missing key, so the first call per
				// document creates the instance and later calls reuse it.
				target = m_PerdocMap[mdiActiveDocument];
				if (target == null) {
					target = Activator.CreateInstance(mi.ReflectedType);
					m_PerdocMap.Add(mdiActiveDocument, target);
				}
			}
			InvokeWorkerWithException(mi, target, bLispFunction);
		}

		public void AddDocument(Document doc) {
			if(doc != null) {
				m_LispDocList.Add(doc);
			}
		}

		public void AddCurDocument() {
			Document mdiActiveDocument = Application.DocumentManager.MdiActiveDocument;
			if(mdiActiveDocument != null) {
				m_LispDocList.Add(mdiActiveDocument);
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool HasDocument(Document doc) {
			if(doc == null) {
				return false;
			}
			IEnumerator enumerator = m_LispDocList.GetEnumerator();
			if(!enumerator.MoveNext()) {
				return false;
			}
			// Documents match by their native object pointer, so two wrappers around one native
			// document count as the same.
			while(doc.GetImpObj() != ((Document)enumerator.Current).GetImpObj()) {
				if(!enumerator.MoveNext()) {
					return false;
				}
			}
			return true;
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
			if (disposing) {
				try {
					this.CleanUp();
					return;
				}
				finally {
					base.Dispose(true);
				}
			}
			base.Dispose(false);
		}
	}

}
