using System;
using System.Runtime.InteropServices;

namespace NordaRia.ApplicationServices
{
    internal partial class GcMdgCmdRun
    {
        /// <summary>
        /// The wrapper delegate the host calls back through; m_gchHandle keeps it alive while the host
        /// holds its function pointer.
        /// </summary>
        private IntPtr HandlerPointer(Delegate wrapper)
        {
            if (!m_gchHandle.IsAllocated)
            {
                m_gchHandle = GCHandle.Alloc(wrapper);
            }
            return Marshal.GetFunctionPointerForDelegate((Delegate)m_gchHandle.Target);
        }

        private void ReleaseHandler()
        {
            if (m_gchHandle.IsAllocated)
            {
                m_gchHandle.Free();
            }
        }

        /// <summary>A plain command goes on the host's command stack; a Lisp function is not a command.</summary>
        private unsafe bool DefunCmdFun()
        {
            if (m_bLisp)
            {
                return false;
            }
            addCommand(global::Module1.GetCommandStack(odedRegCmds()), m_groupName, m_globalName, m_localName, m_flag, HandlerPointer(new GcCmdWapper(CmdWrapper)));
            return true;
        }

        /// <summary>Enters the global name with this entry's function code and its handler in the host's Lisp table.</summary>
        internal bool DefunLispFun()
        {
            if (!m_bLisp || !gcedDefun(m_globalName, m_funcode))
            {
                return false;
            }
            gcedRegFunc(HandlerPointer(new GcLispWapper(LispWrapper)), m_funcode);
            return true;
        }

        private unsafe void UnDefunCmdFun()
        {
            if (!m_bLisp)
            {
                removeCmd(global::Module1.GetCommandStack(odedRegCmds()), m_groupName, m_globalName);
                ReleaseHandler();
            }
        }

        internal void UnDefunLispFun()
        {
            if (m_bLisp)
            {
                gcedUndef(m_globalName, m_funcode);
                gcedRegFunc(IntPtr.Zero, m_funcode);
                ReleaseHandler();
            }
        }
    }
}
