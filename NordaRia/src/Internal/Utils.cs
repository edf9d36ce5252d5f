/*
 * Offers a static helper that calls SetFocus on the drawing view returned by gcedGetGcadDwgView.
 */
namespace NordaRia.Internal {
	using System.Security.Permissions;

	using NordaRia.BoundaryRepresentation;
	using NordaRia.Colors;
	using NordaRia.DatabaseServices;
	using NordaRia.EditorInput;
	using NordaRia.Geometry;
	using NordaRia.GraphicsInterface;
	using NordaRia.MacroRecord;
  using NordaRia.Runtime;  

	public sealed class Utils {
    static Utils() {}
    public Utils() {}

    public static unsafe void SetFocusToDwgView() {
      CView* v = gcedGetGcadDwgView();
      // When no view is available, the call does nothing.
      if (v != null) {
        v->SetFocus();
      }
    }
  } 

}
