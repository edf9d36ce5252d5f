using System;
using System.Reflection;

namespace NordaRia.ApplicationServices
{
    internal partial class GcMgdCmdClass
    {
        protected void InvokeWorkerWithException(MethodInfo mi, object target, bool bLispFunction)
        {
            throw new NotImplementedException();
        }
    }
}
