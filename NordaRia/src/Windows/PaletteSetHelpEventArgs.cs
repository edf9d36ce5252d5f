/*
 * An event-argument type with no fields, so the event itself carries all the meaning.
 */
using System;

namespace NordaRia.Windows
{
   public sealed class PaletteSetHelpEventArgs : EventArgs
   {
      public PaletteSetHelpEventArgs()
      {
      }
   }
}
