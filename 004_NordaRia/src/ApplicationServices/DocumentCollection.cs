using System;
using NordaRia.Runtime;

namespace NordaRia.ApplicationServices
{
    public sealed class DocumentCollection
    {
        public event DocumentCollectionEventHandler DocumentActivated;
        public event DocumentCollectionEventHandler DocumentToBeDestroyed;

        public Document MdiActiveDocument
        {
            get { unsafe { return CadHost.ActiveDocument == IntPtr.Zero ? null : Document.Create((GcApDocument*)CadHost.ActiveDocument); } }
        }

        internal void FireDocumentActivated(Document document) => DocumentActivated?.Invoke(this, new DocumentCollectionEventArgs(document));
        internal void FireDocumentToBeDestroyed(Document document) => DocumentToBeDestroyed?.Invoke(this, new DocumentCollectionEventArgs(document));

        internal void FireDocumentLockModeChanged(DocumentLockModeChangedEventArgs e) { throw new NotImplementedException(); }
    }
}
