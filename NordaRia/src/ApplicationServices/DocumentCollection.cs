using System;
using System.Collections;
using System.Runtime.InteropServices;
using NordaRia.Runtime;

namespace NordaRia.ApplicationServices
{
    public delegate void DocumentLockModeChangedEventHandler(object sender, DocumentLockModeChangedEventArgs e);

    /// <summary>
    /// The host's open documents; enumerating walks them through the host's document iterator.
    /// </summary>
    public sealed class DocumentCollection : IEnumerable
    {
        public event DocumentCollectionEventHandler DocumentActivated;
        public event DocumentCollectionEventHandler DocumentToBeDestroyed;
        public event DocumentLockModeChangedEventHandler DocumentLockModeChanged;

        /// <summary>
        /// Registers the host's document-manager reactor, which finds this collection through the
        /// handle 16 bytes in (see Module1.OnDocumentLockModeChanged).
        /// </summary>
        internal unsafe DocumentCollection()
        {
            DocumentCollectionReactor* reactor = newDocManagerReactor();
            *(int*)((nint)reactor + 16) = (int)GCHandle.ToIntPtr(GCHandle.Alloc(this));
        }

        /// <summary>
        /// The host's active document, or null when none is open.
        /// </summary>
        public unsafe Document MdiActiveDocument
        {
            get { return Document.Create(curDoc()); }
        }

        public IEnumerator GetEnumerator()
        {
            return new DocumentIterator();
        }

        internal void FireDocumentActivated(DocumentCollectionEventArgs e) { DocumentActivated?.Invoke(this, e); }
        internal void FireDocumentToBeDestroyed(DocumentCollectionEventArgs e) { DocumentToBeDestroyed?.Invoke(this, e); }
        internal void FireDocumentLockModeChanged(DocumentLockModeChangedEventArgs e) { DocumentLockModeChanged?.Invoke(this, e); }
    }
}
