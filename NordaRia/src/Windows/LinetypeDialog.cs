/*
 * Holds a linetype object id and a flag for offering ByBlock and ByLayer, both stored as given
 * with no checks.
 */
#define GC_MGD

namespace NordaRia.Windows
{
   public sealed class LinetypeDialog
   {
      private bool m_bIncludeByBlockByLayer = false;
      /// <summary>
      /// Has no initializer, so Linetype returns the type's default value until a caller sets it.
      /// </summary>
      private DatabaseServices.ObjectId m_linetype;

      public LinetypeDialog()
      {
      }

      public DatabaseServices.ObjectId Linetype
      {
         get
         {
            return m_linetype;
         }
         set
         {
            m_linetype = value;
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
