/*
 * Defines managed wrappers for native plot info, plot page info and plot progress objects, plus
 * the event argument classes that carry them when a plot document or page begins. Each wrapper
 * constructor hands the pointer to its base first, then rejects a null pointer, disposing the base
 * before the ArgumentNullException escapes. The event argument classes are fixed at construction
 * and expose their values through read-only properties. Warning CS1591 about missing XML
 * documentation is suppressed around the wrapper classes.
 */
#pragma warning disable 1591
namespace NordaRia.PlottingServices {
  using System;
  using System.Runtime.InteropServices;
  using System.Security.Permissions;
  using System.Runtime.ExceptionServices;

  using NordaRia.Geometry;
  using NordaRia.Runtime;

  public sealed class PlotInfo: RXObject {
    /// <summary>
    /// Reinterprets the base's UnmanagedObject handle as the native type; the cast itself checks
    /// nothing.
    /// </summary>
    internal unsafe GcPlPlotInfo* GetImpObj() {
      return (GcPlPlotInfo*)UnmanagedObject.ToPointer();
    }

    internal unsafe PlotInfo(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool autoDelete): base(unmanagedPointer, autoDelete) {
      bool constructed = false;
      try {
        // The base has already received the pointer, so a null one can only be refused after the
        // base call, not before it.
        if(unmanagedPointer.ToPointer() == null) {
          throw new System.ArgumentNullException();
        }
        constructed = true;
      }
      finally {
        // Runs only when the null check threw, disposing the half-built base before the exception
        // leaves the constructor.
        if(!constructed) {
          base.Dispose(true);
        }
      }
    }
  } 

}

#pragma warning restore 1591

namespace NordaRia.PlottingServices {
  using System;
  using System.Runtime.InteropServices;
  using System.Security.Permissions;

  using NordaRia.Geometry;
  using NordaRia.Runtime;

  public class BeginDocumentEventArgs: EventArgs {
    PlotInfo m_pPlotInfo;
    String m_pDocName;
    int m_nCopies;
    bool m_bPlotToFile;
    String m_pFileName;

    /// <summary>
    /// Values are stored as given, and null names or any copy count are accepted without checks.
    /// </summary>
    public BeginDocumentEventArgs(PlotInfo plotInfo, String documentName, int copies, [MarshalAs(UnmanagedType.U1)] bool plotToFile, String fileName){
      this.m_pPlotInfo = plotInfo;
      this.m_pDocName = documentName;
      this.m_nCopies = copies;
      this.m_bPlotToFile = plotToFile;
      this.m_pFileName = fileName;
    }

    /// <summary>
    /// Private, so outside code must supply every value; this form gives null names, zero copies
    /// and no file output.
    /// </summary>
    BeginDocumentEventArgs() {
      m_pPlotInfo = null;
      m_pDocName = null;
      m_nCopies = 0;
      m_bPlotToFile = false;
      m_pFileName = null;
    }

    public String FileName {
      get { return m_pFileName; }
    }

    public bool PlotToFile {
      [return: MarshalAs(UnmanagedType.U1)]
      get { return m_bPlotToFile; }
    }

    public int Copies {
      get { return m_nCopies; }
    }

    public String DocumentName{
      get { return m_pDocName; }
    }

    public PlotInfo PlotInfo{
      get { return m_pPlotInfo; }
    } 
  } 

}

#pragma warning disable 1591

namespace NordaRia.PlottingServices {
  using System;
  using System.Runtime.InteropServices;
  using System.Security.Permissions;
  using System.Runtime.ExceptionServices;

  using NordaRia.Geometry;
  using NordaRia.Runtime;

  [Wrapper("GcPlPlotPageInfo")]
  public sealed class PlotPageInfo: RXObject {
    internal unsafe GcPlPlotPageInfo* GetImpObj() {
      return (GcPlPlotPageInfo*)UnmanagedObject.ToPointer();
    }

    internal unsafe PlotPageInfo(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool autoDelete): base(unmanagedPointer, autoDelete) {
      bool constructed = false;
      try {
        if(unmanagedPointer.ToPointer() == null) {
          throw new System.ArgumentNullException();
        }
        constructed = true;
      }
      finally {
        if(!constructed) {
          base.Dispose(true);
        }
      }
    }
  } 

}

#pragma warning restore 1591

namespace NordaRia.PlottingServices {
  using System;
  using System.Runtime.InteropServices;
  using System.Security.Permissions;

  using NordaRia.Geometry;
  using NordaRia.Runtime;

  public class BeginPageEventArgs: System.EventArgs {
    PlotInfo m_pPlotInfo;
    PlotPageInfo m_pPlotPageInfo;
    bool m_bLastPage;

    /// <summary>
    /// The argument order puts page info first and plot info second.
    /// </summary>
    public BeginPageEventArgs(PlotPageInfo plotPageInfo, PlotInfo plotInfo, [MarshalAs(UnmanagedType.U1)] bool lastPage){
      this.m_pPlotInfo = plotInfo;
      this.m_pPlotPageInfo = plotPageInfo;
      this.m_bLastPage = lastPage;
    }

    /// <summary>
    /// Private default with null info objects and lastPage false.
    /// </summary>
    BeginPageEventArgs() {
      m_pPlotInfo = null;
      m_pPlotPageInfo = null;
      m_bLastPage = false;
    }

    public bool LastPage {
      [return: MarshalAs(UnmanagedType.U1)]
      get { return m_bLastPage; }
    }

    public PlotPageInfo PlotPageInfo{
      get { return m_pPlotPageInfo; }
    }
 
    public PlotInfo PlotInfo{
      get { return m_pPlotInfo; }
    } 
  } 

}

#pragma warning disable 1591

namespace NordaRia.PlottingServices {
  using System;
  using System.Runtime.InteropServices;
  using System.Security.Permissions;
  using System.Runtime.ExceptionServices;

  using NordaRia.Geometry;
  using NordaRia.Runtime;

  [Wrapper("GcPlPlotProgress")]
  public class PlotProgress: DisposableWrapper {
    internal unsafe GcPlPlotProgress* GetImpObj() {
      return (GcPlPlotProgress*)UnmanagedObject.ToPointer();
    }

    /// <summary>
    /// Same null-pointer guard as the other wrappers; DisposableWrapper receives the pointer and
    /// autoDelete before the check.
    /// </summary>
    internal unsafe PlotProgress(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool autoDelete): base(unmanagedPointer, autoDelete) {
      bool constructed = false;
      try {
        if(unmanagedPointer.ToPointer() == null) {
          throw new System.ArgumentNullException();
        }
        constructed = true;
      }
      finally {
        if(!constructed) {
          base.Dispose(true);
        }
      }
    }

    /// <summary>
    /// Frees the native progress object by calling delete on the typed pointer from GetImpObj.
    /// </summary>
    protected override unsafe void DeleteUnmanagedObject() {
      delete(GetImpObj());
    }
  } 

} 

#pragma warning restore 1591
