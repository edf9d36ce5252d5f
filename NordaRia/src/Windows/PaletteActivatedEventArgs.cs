/*
 * Event data naming the palette that became active and the one that lost activation; each
 * reference is stored as passed, including null.
 */
using System;

namespace NordaRia.Windows
{
   public sealed class PaletteActivatedEventArgs : EventArgs
   {
      private Palette m_activated;
      private Palette m_deactivated;

      public PaletteActivatedEventArgs(Palette activated, Palette deactivated)
      {
         m_activated = activated;
         m_deactivated = deactivated;
      }

      public Palette Deactivated
      {
         get
         {
            return m_deactivated;
         }
      }

      public Palette Activated
      {
         get
         {
            return m_activated;
         }
      }
   }
}
