/*
 * Event data carrying a single flag, ShowDockBar, fixed at construction.
 */
using System;

namespace NordaRia.Windows
{
   public sealed class PaletteShowDockBarEventArgs : EventArgs
   {
      private bool mbShowDockBar;

      public PaletteShowDockBarEventArgs(bool bShowDockBar)
      {
         mbShowDockBar = bShowDockBar;
      }

      public bool ShowDockBar
      {
         get
         {
            return mbShowDockBar;
         }
      }
   }
}
