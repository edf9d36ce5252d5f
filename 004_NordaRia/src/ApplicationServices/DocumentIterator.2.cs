using System;

namespace NordaRia.ApplicationServices
{
    internal partial class DocumentIterator
    {
        public Document Current
        {
            get { throw new NotImplementedException(); }
        }

        public bool MoveNext()
        {
            throw new NotImplementedException();
        }

        public void Reset()
        {
            throw new NotImplementedException();
        }

        private void DestroyIterator()
        {
            throw new NotImplementedException();
        }

        private void FinalizeIterator()
        {
            throw new NotImplementedException();
        }
    }
}
