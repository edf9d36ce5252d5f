/*
 * A managed handle for one native CGdUiPalette that pairs its pointer with the PaletteSet it
 * belongs to.
 */
using NordaRia.Runtime;

namespace NordaRia.Windows
{
   [Wrapper("CGdUiPalette")]
   public sealed class Palette
   {
      private NordaRia.Windows.PaletteSet m_set;
      unsafe private CGdUiPalette* m_pPal;

      /// <summary>
      /// Internal, so only this assembly can wrap a native palette pointer.
      /// </summary>
      unsafe internal Palette(NordaRia.Windows.PaletteSet set, CGdUiPalette* pPal)
      {
         m_set = set;
         m_pPal = pPal;
      }

      public PaletteSet PaletteSet
      {
         get
         {
            return m_set;
         }
      }
   };
}
