/*
 * Implements IConfigurationSection over a native IUnknown pointer, which is stored as given.
 */
using NordaRia.ApplicationServices;
using NordaRia.Runtime;

namespace NordaRia.Windows
{
   internal partial class XmlConfigurationSection : IConfigurationSection
   {
      unsafe private IUnknown* m_pUnk;

      unsafe public XmlConfigurationSection(IUnknown* pUnk)
      {
         m_pUnk = pUnk;
      }

      /// <summary>
      /// Does nothing here, and in this class IsReadOnly returns false.
      /// </summary>
      unsafe public virtual void Close()
      {
      }

      unsafe public virtual bool IsReadOnly
      {
         get
         {
            return false;
         }
      }
   };
}
