using System;

namespace NordaRia.ApplicationServices
{
    /// <summary>
    /// Walks the host's open documents over a native GcApDocumentIterator, made on the first
    /// MoveNext after construction or Reset.
    /// </summary>
    internal partial class DocumentIterator
    {
        public DocumentIterator()
        {
            m_bBeforeFirst = true;
        }

        ~DocumentIterator()
        {
            Dispose(false);
        }

        public unsafe Document Current
        {
            get
            {
                if (m_bBeforeFirst || m_DocIter == null || m_DocIter->done())
                    throw new InvalidOperationException();
                return Document.Create(m_DocIter->document());
            }
        }

        public unsafe bool MoveNext()
        {
            if (m_bBeforeFirst)
            {
                DestroyIterator();
                m_DocIter = newDocumentIterator();
                m_bBeforeFirst = false;
            }
            else if (m_DocIter != null && !m_DocIter->done())
            {
                m_DocIter->step();
            }
            return m_DocIter != null && !m_DocIter->done();
        }

        public void Reset()
        {
            DestroyIterator();
            m_bBeforeFirst = true;
        }

        private unsafe void DestroyIterator()
        {
            delete(m_DocIter);
            m_DocIter = null;
        }

        /// <summary>
        /// From the finalizer: the native iterator is the host's memory, so it is freed all the same.
        /// </summary>
        private void FinalizeIterator()
        {
            DestroyIterator();
        }
    }
}
