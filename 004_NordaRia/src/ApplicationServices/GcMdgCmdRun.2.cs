using System;

namespace NordaRia.ApplicationServices
{
    internal partial class GcMdgCmdRun
    {
        private bool DefunCmdFun()
        {
            throw new NotImplementedException();
        }

        internal bool DefunLispFun()
        {
            throw new NotImplementedException();
        }

        private void UnDefunCmdFun()
        {
            throw new NotImplementedException();
        }

        internal void UnDefunLispFun()
        {
            throw new NotImplementedException();
        }
    }
}
