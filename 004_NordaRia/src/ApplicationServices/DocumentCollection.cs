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
            get { throw new NotImplementedException(); }
        }

        internal void FireDocumentLockModeChanged(DocumentLockModeChangedEventArgs e) { throw new NotImplementedException(); }
    }
}
