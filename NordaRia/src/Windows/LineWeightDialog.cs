/*
 * Holds a line-weight choice and a flag for offering ByBlock and ByLayer, through plain get/set
 * properties with no checks.
 */
#define GC_MGD

namespace NordaRia.Windows
{
   public sealed class LineWeightDialog
   {
      /// <summary>
      /// Starts false here, unlike in ColorDialog, while the line weight itself starts at ByLayer.
      /// </summary>
      private bool m_bIncludeByBlockByLayer = false;
      private DatabaseServices.LineWeight m_lineWeight = DatabaseServices.LineWeight.ByLayer;

      public LineWeightDialog()
      {
      }

      public DatabaseServices.LineWeight LineWeight
      {
         get
         {
            return m_lineWeight;
         }
         set
         {
            m_lineWeight = value;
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
