using System;
using System.Reflection;
using NordaRia.DatabaseServices;
using NordaRia.EditorInput;
using NordaRia.Runtime;

namespace NordaRia.ApplicationServices
{
    internal partial class GcMgdCmdClass
    {
        internal void Add(GcMdgCmdRun cmd)
        {
            m_CmdArray.Add(cmd);
        }

        /// <summary>
        /// Runs the plug-in's method. A Lisp function gets the host's arguments (a ResultBuffer, when
        /// it takes one) and hands its result back; whatever the method throws goes to the host as
        /// the call's error instead of leaving through the host.
        /// </summary>
        protected unsafe void InvokeWorkerWithException(MethodInfo mi, object target, bool bLispFunction)
        {
            try
            {
                if (!bLispFunction)
                {
                    mi.Invoke(target, null);
                    return;
                }
                object[] args = mi.GetParameters().Length == 0 ? null : new object[] { ResultBuffer.FromResbuf(gcedGetArgs()) };
                object result = mi.Invoke(target, args);
                resbuf* rb = ResultBuffer.ToResbuf(mi.ReturnType == typeof(void) ? new[] { new TypedValue((int)LispDataType.Void, null) } : ToTypedValues(result));
                gcedRetVal(rb);
                NativeMethods.odutRelRb(rb);
            }
            catch (TargetInvocationException e)
            {
                gcdbFail(e.InnerException.Message);
            }
            catch (System.Exception e)
            {
                gcdbFail(e.Message);
            }
        }

        /// <summary>A Lisp function's result as the values the host gets: nil for null or false, T for true.</summary>
        private static TypedValue[] ToTypedValues(object result)
        {
            switch (result)
            {
                case null: return new[] { new TypedValue((int)LispDataType.Nil, null) };
                case ResultBuffer buffer: return buffer.AsArray().Length == 0 ? ToTypedValues(null) : buffer.AsArray();
                case TypedValue value: return new[] { value };
                case bool flag: return new[] { new TypedValue((int)(flag ? LispDataType.T_atom : LispDataType.Nil), null) };
                case short value: return new[] { new TypedValue((int)LispDataType.Int16, value) };
                case int value: return new[] { new TypedValue((int)LispDataType.Int32, value) };
                case double value: return new[] { new TypedValue((int)LispDataType.Double, value) };
                case string value: return new[] { new TypedValue((int)LispDataType.Text, value) };
                case Geometry.Point3d value: return new[] { new TypedValue((int)LispDataType.Point3d, value) };
                default: throw new NordaRia.Runtime.Exception(NordaRia.Runtime.ErrorStatus.NotApplicable);
            }
        }
    }
}
