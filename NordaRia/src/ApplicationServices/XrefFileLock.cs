/*
 * Declares a disposable wrapper for locking an external reference file chosen by a block id, with
 * release, reload and consistency-check operations. Every method and property, including
 * DeleteUnmanagedObject, throws NordaRia.Runtime.Exception with ErrorStatus.NotImplementedYet.
 */
namespace NordaRia.ApplicationServices {
  using System;
  using System.Windows;
  using System.Runtime.InteropServices;
  using System.Security.Permissions;

  using NordaRia.ApplicationServices;
  using NordaRia.Geometry;
  using NordaRia.Internal;
  using NordaRia.Runtime;
  using NordaRia.DatabaseServices;

  [Wrapper("OdEdXreffileLock")]
  public sealed class XrefFileLock: DisposableWrapper {
    /// <summary>
    /// Private, so instances cannot be created outside the class; LockFile is the only shown
    /// factory, and it throws.
    /// </summary>
    XrefFileLock() {}

    protected sealed override void DeleteUnmanagedObject() {
      throw new NordaRia.Runtime.Exception(ErrorStatus.NotImplementedYet);
    }

    public static XrefFileLock LockFile(ObjectId selectedBlockId) {
      throw new NordaRia.Runtime.Exception(ErrorStatus.NotImplementedYet);
    }

    /// <summary>
    /// Each flag is marshalled as a single byte.
    /// </summary>
    public void ReleaseFile([MarshalAs(UnmanagedType.U1)] bool skipSaveback, [MarshalAs(UnmanagedType.U1)] bool reload) {
      throw new NordaRia.Runtime.Exception(ErrorStatus.NotImplementedYet);
    }

    public void ReleaseFile() {
      throw new NordaRia.Runtime.Exception(ErrorStatus.NotImplementedYet);
    }

    public void ConsistencyCheck() {
      throw new NordaRia.Runtime.Exception(ErrorStatus.NotImplementedYet);
    }

    /// <summary>
    /// The static form takes the block id directly and returns an ObjectIdCollection instead of
    /// acting on a lock instance.
    /// </summary>
    public static ObjectIdCollection ConsistencyCheck(ObjectId selectedBlockId){
      throw new NordaRia.Runtime.Exception(ErrorStatus.NotImplementedYet);
    }

    public void ReloadFile(int xldCtlType) {
      throw new NordaRia.Runtime.Exception(ErrorStatus.NotImplementedYet);
    }

    public void ReloadFile() {
      throw new NordaRia.Runtime.Exception(ErrorStatus.NotImplementedYet);
    }

    /// <summary>
    /// The static overloads act on a whole collection of blocks, and the one-argument form omits
    /// the xload control type.
    /// </summary>
    public static void ReloadFile(ObjectIdCollection blocks, int xldCtlType) {
      throw new NordaRia.Runtime.Exception(ErrorStatus.NotImplementedYet);
    }

    public static void ReloadFile(ObjectIdCollection blocks) {
      throw new NordaRia.Runtime.Exception(ErrorStatus.NotImplementedYet);
    }

    public static ObjectIdCollection ConsistencyCheckLocal(ObjectId selectedBlockId){
      throw new NordaRia.Runtime.Exception(ErrorStatus.NotImplementedYet);
    }

    public static int GetXloadCtlType(ObjectId selectedBlockId) {
      throw new NordaRia.Runtime.Exception(ErrorStatus.NotImplementedYet);
    }

    /// <summary>
    /// Both properties throw on read, as the methods do.
    /// </summary>
    public ObjectIdCollection OutOfSyncBlockIds {
      get { throw new NordaRia.Runtime.Exception(ErrorStatus.NotImplementedYet);}
    }

    public int XloadCtlType {
      get { throw new NordaRia.Runtime.Exception(ErrorStatus.NotImplementedYet);}
    }
  }

}
