using System;
using NordaRia.Runtime;

namespace NordaRia.ApplicationServices
{
    /// <summary>
    /// A drawing open in the host, wrapping its native document.
    /// </summary>
    public sealed class Document
    {
        private readonly IntPtr m_imp;

        private Document(IntPtr imp)
        {
            m_imp = imp;
        }

        private static readonly System.Collections.Hashtable s_documents = new System.Collections.Hashtable();

        /// <summary>One managed Document per native one.</summary>
        internal static unsafe Document Create(GcApDocument* doc)
        {
            Document document = (Document)s_documents[new IntPtr(doc)];
            if (document == null)
            {
                s_documents[new IntPtr(doc)] = document = new Document(new IntPtr(doc));
            }
            return document;
        }

        internal unsafe GcApDocument* GetImpObj()
        {
            return (GcApDocument*)m_imp.ToPointer();
        }

        internal void FireUnknownCommand(UnknownCommandEventArgs e) { throw new NotImplementedException(); }
        internal void FireCommandWillStart(CommandEventArgs e) { throw new NotImplementedException(); }
        internal void FireCommandEnded(CommandEventArgs e) { throw new NotImplementedException(); }
        internal void FireCommandCancelled(CommandEventArgs e) { throw new NotImplementedException(); }
        internal void FireCommandFailed(CommandEventArgs e) { throw new NotImplementedException(); }
        internal void FireLispWillStart(LispWillStartEventArgs e) { throw new NotImplementedException(); }
        internal void FireLispEnded(EventArgs e) { throw new NotImplementedException(); }
        internal void FireLispCancelled(EventArgs e) { throw new NotImplementedException(); }
        internal void FireBeginDocumentClose(DocumentBeginCloseEventArgs e) { throw new NotImplementedException(); }
        internal void FireCloseAborted(EventArgs e) { throw new NotImplementedException(); }
        internal void FireCloseWillStart(EventArgs e) { throw new NotImplementedException(); }
        internal void FireImpliedSelectionChanged(EventArgs e) { throw new NotImplementedException(); }
        internal void FireViewChanged(EventArgs e) { throw new NotImplementedException(); }
    }
}
