/*
 * Exposes the details of one recent document entry as read-only properties over private fields:
 * path, version, who last saved it, who has it open, and a preview image. IsPinned and
 * DeleteUnmanagedObject throw NordaRia.Runtime.Exception with ErrorStatus.NotImplementedYet.
 */
namespace NordaRia.ApplicationServices {
  using System;
  using System.Windows;
  using System.Windows.Media.Imaging;
  using System.Security.Permissions;
  using System.Runtime.InteropServices;

  using NordaRia.ApplicationServices;
  using NordaRia.Geometry;
  using NordaRia.Runtime;

  public sealed class RecentDocument: DisposableWrapper {
    private string m_sPath;
    private string m_sVersion;
    private string m_sLastSavedBy;
    private string m_sCurrentlyOpenBy;
    private BitmapSource m_preview;

    protected sealed override void DeleteUnmanagedObject() {
      throw new NordaRia.Runtime.Exception(ErrorStatus.NotImplementedYet);
    }

    /// <summary>
    /// Both reading and writing throw, so the pinned state cannot be read or changed through this
    /// property.
    /// </summary>
    public bool IsPinned {
      [return: MarshalAs(UnmanagedType.U1)]
      get {
        throw new NordaRia.Runtime.Exception(ErrorStatus.NotImplementedYet);
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set {
        throw new NordaRia.Runtime.Exception(ErrorStatus.NotImplementedYet);
      }
    }

    public BitmapSource Preview {
      get { return m_preview;}
    }

    public string CurrentlyOpenBy {
      get { return m_sCurrentlyOpenBy; }
    }

    public string LastSavedBy {
      get { return m_sLastSavedBy; }
    }

    public string Version {
      get { return m_sVersion; }
    }

    public string Path {
      get { return m_sPath; }
    }
  } 

}
