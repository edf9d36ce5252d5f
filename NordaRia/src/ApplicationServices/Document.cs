using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using NordaRia.Runtime;

namespace NordaRia.ApplicationServices
{
    public delegate void CommandEventHandler(object sender, CommandEventArgs e);
    public delegate void DocumentBeginCloseEventHandler(object sender, DocumentBeginCloseEventArgs e);

    /// <summary>
    /// A drawing open in the host, wrapping its native document. There is one Document per native
    /// document; the host's document reactor finds it through the handle 8 bytes into the reactor.
    /// </summary>
    public sealed class Document
    {
        /// <summary>
        /// Maps a native document address to its only wrapper. Entries are only ever added, and
        /// access is guarded by locking the dictionary itself.
        /// </summary>
        private static readonly Dictionary<IntPtr, Document> s_documents = new Dictionary<IntPtr, Document>();
        private readonly IntPtr m_imp;

        public event UnknownCommandEventHandler UnknownCommand;
        public event CommandEventHandler CommandWillStart;
        public event CommandEventHandler CommandEnded;
        public event CommandEventHandler CommandCancelled;
        public event CommandEventHandler CommandFailed;
        public event LispWillStartEventHandler LispWillStart;
        public event EventHandler LispEnded;
        public event EventHandler LispCancelled;
        public event DocumentBeginCloseEventHandler BeginDocumentClose;
        public event EventHandler CloseAborted;
        public event EventHandler CloseWillStart;
        public event EventHandler ImpliedSelectionChanged;
        public event EventHandler ViewChanged;

        private Document(IntPtr imp)
        {
            m_imp = imp;
        }

        /// <summary>
        /// The Document of a native document, made on first use; null for no document.
        /// </summary>
        internal static unsafe Document Create(GcApDocument* doc)
        {
            // No document gives null, and nothing is cached for it.
            if (doc == null)
                return null;
            // Lookup and insert share one lock, so two threads cannot both make a wrapper for the
            // same native document.
            lock (s_documents)
            {
                Document document;
                if (!s_documents.TryGetValue(new IntPtr(doc), out document))
                {
                    document = new Document(new IntPtr(doc));
                    s_documents.Add(new IntPtr(doc), document);
                    // Stores a GCHandle to the new wrapper 8 bytes into the reactor so native
                    // callbacks can reach it. The handle also keeps the Document alive. This is
                    // written once per document, on first creation.
                    CDocumentReactor* reactor = docReactor(doc);
                    if (reactor != null)
                        *(int*)((nint)reactor + 8) = (int)GCHandle.ToIntPtr(GCHandle.Alloc(document));
                }
                return document;
            }
        }

        internal unsafe GcApDocument* GetImpObj()
        {
            return (GcApDocument*)m_imp.ToPointer();
        }

        /// <summary>
        /// Each Fire method does nothing with no subscribers. A handler that throws stops the
        /// handlers after it.
        /// </summary>
        internal void FireUnknownCommand(UnknownCommandEventArgs e) { UnknownCommand?.Invoke(this, e); }
        internal void FireCommandWillStart(CommandEventArgs e) { CommandWillStart?.Invoke(this, e); }
        internal void FireCommandEnded(CommandEventArgs e) { CommandEnded?.Invoke(this, e); }
        internal void FireCommandCancelled(CommandEventArgs e) { CommandCancelled?.Invoke(this, e); }
        internal void FireCommandFailed(CommandEventArgs e) { CommandFailed?.Invoke(this, e); }
        internal void FireLispWillStart(LispWillStartEventArgs e) { LispWillStart?.Invoke(this, e); }
        internal void FireLispEnded(EventArgs e) { LispEnded?.Invoke(this, e); }
        internal void FireLispCancelled(EventArgs e) { LispCancelled?.Invoke(this, e); }
        internal void FireBeginDocumentClose(DocumentBeginCloseEventArgs e) { BeginDocumentClose?.Invoke(this, e); }
        internal void FireCloseAborted(EventArgs e) { CloseAborted?.Invoke(this, e); }
        internal void FireCloseWillStart(EventArgs e) { CloseWillStart?.Invoke(this, e); }
        internal void FireImpliedSelectionChanged(EventArgs e) { ImpliedSelectionChanged?.Invoke(this, e); }
        internal void FireViewChanged(EventArgs e) { ViewChanged?.Invoke(this, e); }
    }
}
