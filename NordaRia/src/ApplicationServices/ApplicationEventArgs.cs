using System;
using NordaRia.Runtime;

namespace NordaRia.ApplicationServices
{
    public delegate void BeginDoubleClickEventHandler(object sender, BeginDoubleClickEventArgs e);
    public delegate void DocumentCollectionEventHandler(object sender, DocumentCollectionEventArgs e);

    public sealed class BeginDoubleClickEventArgs : EventArgs
    {
    }

    public sealed class SystemVariableChangedEventArgs : EventArgs
    {
    }

    public sealed class SystemVariableChangingEventArgs : EventArgs
    {
    }

    public sealed class DocumentLockModeWillChangeEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Lock modes, valued as the host's GcAp.DocLockMode (cast one to one).
    /// </summary>
    public enum DocumentLockMode
    {
        None = 0,
        AutoWrite = 1,
        NotLocked = 2,
        Write = 4,
        /// <summary>
        /// Values are not all single bits: 20 is 16 + 4, so ProtectedAutoWrite shares Write's bit
        /// and cannot be tested as a plain flag.
        /// </summary>
        ProtectedAutoWrite = 20,
        Read = 32,
        ExclusiveWrite = 64,
    }

    public sealed class DocumentCollectionEventArgs : EventArgs
    {
        internal DocumentCollectionEventArgs(Document document)
        {
            Document = document;
        }

        public Document Document { get; }
    }

    public sealed class DocumentLockModeChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The parameter order differs from the property order: this API's current mode comes
        /// first, then its previous mode, then the document's current mode.
        /// </summary>
        internal DocumentLockModeChangedEventArgs(DocumentLockMode myCurrentMode, DocumentLockMode myPreviousMode, DocumentLockMode currentMode, Document document, string globalCommandName)
        {
            CurrentMode = currentMode;
            MyPreviousMode = myPreviousMode;
            MyCurrentMode = myCurrentMode;
            Document = document;
            GlobalCommandName = globalCommandName;
        }

        public DocumentLockMode CurrentMode { get; }
        public DocumentLockMode MyPreviousMode { get; }
        public DocumentLockMode MyCurrentMode { get; }
        public Document Document { get; }
        public string GlobalCommandName { get; }
        public bool IsVetoed { get; private set; }

        /// <summary>
        /// This only sets a flag, which whoever raised the event reads back afterwards. Nothing
        /// here clears it once set.
        /// </summary>
        public void Veto()
        {
            IsVetoed = true;
        }
    }

    public sealed class PreTranslateMessageEventArgs : EventArgs
    {
        internal PreTranslateMessageEventArgs(System.Windows.Interop.MSG message)
        {
            Message = message;
        }

        public System.Windows.Interop.MSG Message { get; }
    }

    public sealed class TabbedDialogEventArgs : EventArgs
    {
        /// <summary>
        /// Keeps the host's tab manager pointer as given; this class never frees it.
        /// </summary>
        private readonly unsafe NordaRia.GdUiInterop.CGdUiTabExtensionManager* m_pTabMgr;

        internal unsafe TabbedDialogEventArgs(NordaRia.GdUiInterop.CGdUiTabExtensionManager* pTabMgr)
        {
            m_pTabMgr = pTabMgr;
        }
    }
}
