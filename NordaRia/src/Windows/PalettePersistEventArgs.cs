/*
 * Event data that gives handlers an IConfigurationSection for persisting palette settings; the
 * section is stored exactly as passed.
 */
using System;
using NordaRia.ApplicationServices;

namespace NordaRia.Windows
{
   public sealed class PalettePersistEventArgs : EventArgs
   {
      private IConfigurationSection m_configSection;

      public PalettePersistEventArgs(IConfigurationSection configurationSection)
      {
         m_configSection = configurationSection;
      }

      public IConfigurationSection ConfigurationSection
      {
         get
         {
            return m_configSection;
         }
      }
   }
}
