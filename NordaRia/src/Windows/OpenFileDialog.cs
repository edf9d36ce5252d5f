/*
 * Keeps the title, default name, extension, dialog name and option flags for a file-open request.
 * The chosen files are exposed as an array, and Filename is a shortcut to the first one.
 */
#define GC_MGD

namespace NordaRia.Windows
{
   public sealed class OpenFileDialog
   {
      private string[] m_files;
      private string m_title;
      private string m_defaultName;
      private string m_ext;
      private string m_dialogName;
      private OpenFileDialogFlags m_flags;

      /// <summary>
      /// Distinct bit values meant to be combined with |; AllowMultiple | NoUrls gives 0x1000 +
      /// 0x0080 = 0x1080.
      /// </summary>
      public enum OpenFileDialogFlags
      {
         AllowMultiple = 0x1000,
         AllowAnyExtension = 0x0004,
         DefaultIsFolder = 0x0010,
         DoNotTransferRemoteFiles = 0x0040,
         NoUrls = 0x0080,
         ForceDefaultFolder = 0x0100,
         NoFtpSites = 0x0200,
         NoShellExtensions = 0x0400,
         AllowFoldersOnly = 0x0800,
         SearchPathW = 0x0008
      };

      public OpenFileDialog(string title, string defaultName, string extension,
                            string dialogName, OpenFileDialogFlags flags)
      {
         m_title = title;
         m_defaultName = defaultName;
         m_ext = extension;
         m_dialogName = dialogName;
         m_flags = flags;
      }

      /// <summary>
      /// Returns the stored array itself, not a copy, so changing its elements also changes what
      /// Filename reports.
      /// </summary>
      public string[] GetFilenames()
      {
         return m_files;
      }

      public string Filename
      {
         get
         {
            // Reads the field once, so the null check, the length check and the indexing all see
            // the same array; a null or empty array gives null.
            string[] files = m_files;
            if (files != null && files.Length != 0)
            {
               return files[0];
            }

            return null;
         }
      }
   }
}
