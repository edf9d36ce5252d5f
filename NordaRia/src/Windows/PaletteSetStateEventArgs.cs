/*
 * Event data carrying one StateEventIndex value, which NewState returns unchanged.
 */
#define GC_MGD
using System;

namespace NordaRia.Windows
{
   public sealed class PaletteSetStateEventArgs : EventArgs
   {
      private StateEventIndex m_state;

      public PaletteSetStateEventArgs(StateEventIndex state)
      {
         m_state = state;
      }

      public StateEventIndex NewState
      {
         get
         {
            return m_state;
         }
      }
   }
}
