/*
 * Wraps a native document iterator pointer as a .NET enumerator that can be disposed. Explicit
 * Dispose releases it through DestroyIterator, while the finalizer path releases it through
 * FinalizeIterator.
 */
namespace NordaRia.ApplicationServices {
  using System;
  using System.Collections;
	using System.Security.Permissions;
  using System.Runtime.InteropServices;
  using System.Runtime.ExceptionServices;
  using System.Runtime.CompilerServices;

  using NordaRia.Geometry;
  using NordaRia.Runtime;

  [Wrapper("GcApDocumentIterator")]
  internal partial class DocumentIterator: IEnumerator, IDisposable {

    bool m_bBeforeFirst;

    private unsafe GcApDocumentIterator* m_DocIter = null;

    /// <summary>
    /// The non-generic IEnumerator.Current forwards to the class's own Current property.
    /// </summary>
    object IEnumerator.Current {
      get { return Current;}
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
      if(disposing) {
        DestroyIterator();
      }
      else {
        FinalizeIterator();
      }
    }

    public void Dispose() {
      Dispose(true);
      System.GC.SuppressFinalize(this);
    }

  } 

}
