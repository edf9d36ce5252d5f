/*
 * Holds the settings for a colour picker: the chosen colour, whether ByBlock and ByLayer are
 * offered, and which tabs are shown.
 */
#define GC_MGD

namespace NordaRia.Windows
{
   public sealed class ColorDialog
   {
      private bool m_bIncludeByBlockByLayer = true;
      private NordaRia.Colors.Color m_color = null;

      // Default: all color tabs
      private ColorTabs m_tabs = ColorTabs.ACITab | ColorTabs.TrueColorTab | ColorTabs.ColorBookTab;

      /// <summary>
      /// Bit flags that combine with |; for example ACITab | TrueColorTab is 1 + 2 = 3, and the
      /// default with all three tabs is 7.
      /// </summary>
      public enum ColorTabs
      {
         ACITab                  = 1,
         TrueColorTab            = 2,
         ColorBookTab            = 4
      };

      public ColorDialog()
      {
      }

      /// <summary>
      /// Replaces the whole tab set rather than adding to it.
      /// </summary>
      public void SetDialogTabs(ColorTabs value)
      {
         m_tabs = value;
      }

      public NordaRia.Colors.Color Color
      {
         get
         {
            return m_color;
         }
         set
         {
            m_color = value;
         }
      }

      public bool IncludeByBlockByLayer
      {
         get
         {
            return m_bIncludeByBlockByLayer;
         }
         set
         {
            m_bIncludeByBlockByLayer = value;
         }
      }
   }
}
