/*
 * Event data carrying the two integer coordinates of a moved palette set, which are read back
 * through X and y.
 */
using System;

namespace NordaRia.Windows
{
   public sealed class PaletteSetMoveEventArgs : EventArgs
   {
      private int mnX;
      private int mnY;

      public PaletteSetMoveEventArgs(int x, int y)
      {
         mnX = x;
         mnY = y;
      }

      public int y
      {
         get
         {
            return mnY;
         }
      }

      public int X
      {
         get
         {
            return mnX;
         }
      }
   }
}
