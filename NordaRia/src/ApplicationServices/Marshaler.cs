/*
 * Declares static conversions between a SelectionSet and an ads name reached through an IntPtr.
 * Both throw NordaRia.Runtime.Exception with ErrorStatus.NotImplementedYet, so callers receive
 * that exception instead of a result.
 */
namespace NordaRia.ApplicationServices {
  using System;
  using System.Windows;
  using System.Security.Permissions;
  using System.Runtime.ExceptionServices;

  using NordaRia.ApplicationServices;
  using NordaRia.BoundaryRepresentation;
  using NordaRia.Colors;
  using NordaRia.DatabaseServices;
  using NordaRia.EditorInput;
  using NordaRia.Geometry;
  using NordaRia.GraphicsInterface;
  using NordaRia.MacroRecord;
  using NordaRia.Runtime;

  public abstract class Marshaler {
    public static void SelectionSetToAdsName(SelectionSet selectionSet, IntPtr pointerToAdsName) {
      throw new NordaRia.Runtime.Exception(ErrorStatus.NotImplementedYet);
    }

    public static SelectionSet AdsNameToSelectionSet(IntPtr pointerToAdsName) {
      throw new NordaRia.Runtime.Exception(ErrorStatus.NotImplementedYet);
    }

  } 

}
