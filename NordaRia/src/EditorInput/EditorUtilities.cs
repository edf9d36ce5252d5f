/*
 * Converts between the managed geometry and status types and the raw native buffers that editor
 * prompts use. Native status values map one-to-one onto the managed PromptStatus, and anything
 * unrecognised becomes Other. Points and vectors are copied as three consecutive doubles. Matrices
 * are copied as sixteen doubles, in the order Matrix3d.ToArray returns them and the
 * Matrix3d(double[]) constructor reads them. A point collection becomes a native linked list of
 * resbuf records, allocated one per point.
 */
namespace NordaRia.EditorInput
{
  using NordaRia.DatabaseServices;
  using NordaRia.Geometry;
  using NordaRia.Runtime;
  using Oda;
  using System;
  using System.Runtime.CompilerServices;

  internal class EditorUtilities
  {
    /// <summary>
    /// Any native value outside the five listed cases falls through to PromptStatus.Other instead
    /// of throwing.
    /// </summary>
    public static PromptStatus translateGrxPromptStatus(Oda.PromptStatus @in)
    {
      switch (@in)
      {
        case Oda.PromptStatus.Error:
          return PromptStatus.Error;

        case Oda.PromptStatus.Keyword:
          return PromptStatus.Keyword;

        case Oda.PromptStatus.Cancel:
          return PromptStatus.Cancel;

        case Oda.PromptStatus.None:
          return PromptStatus.None;

        case Oda.PromptStatus.OK:
          return PromptStatus.OK;

        default:
          return PromptStatus.Other;
      }
    }

    /// <summary>
    /// The integer is reinterpreted as the native enum before mapping, so it must follow the native
    /// enum's numbering, not the managed one.
    /// </summary>
    public static PromptStatus translateReturnCode(int @in)
    {
      return translateGrxPromptStatus((Oda.PromptStatus) @in);
    }

    /// <summary>
    /// ptOut must point to at least three writable doubles; X, Y and Z go to offsets 0, 1 and 2.
    /// </summary>
    public static unsafe void Point3dToGdsPoint(Point3d pt, double* ptOut)
    {
      *ptOut = pt.X;
      *(ptOut + 1) = pt.Y;
      *(ptOut + 2) = pt.Z;
    }

    public static unsafe Point3d GdsPointToPoint3d(double* pt)
    {
      return new Point3d(*pt, *(pt + 1), *(pt + 2));
    }

    public static unsafe void Vector3dToGdsPoint(Vector3d pt, double* ptOut)
    {
      *ptOut = pt.X;
      *(ptOut + 1) = pt.Y;
      *(ptOut + 2) = pt.Z;
    }

    public static unsafe Vector3d GdsPointToVector3d(double* pt)
    {
      return new Vector3d(*pt, *(pt + 1), *(pt + 2));
    }

    /// <summary>
    /// matOut must cover sixteen doubles. The nested loop visits row + column for row 0, 4, 8, 12
    /// and column 0 to 3, which is simply indexes 0 through 15. The native matrix therefore
    /// receives the array in exactly its own element order.
    /// </summary>
    public static unsafe void Matrix3dToGdsMatrix(Matrix3d mat, GdsMatrix* matOut)
    {
      double[] numArray = mat.ToArray();
      double* target = (double*) matOut;
      for (int row = 0; row < 0x10; row += 4)
      {
        for (int column = 0; column < 4; column++)
        {
          *target = numArray[row + column];
          target++;
        }
      }
    }

    /// <summary>
    /// This is the inverse of MgdToGeMatrix. It reads sixteen consecutive doubles from the native
    /// matrix into the array in order and builds a Matrix3d from them.
    /// </summary>
    public static unsafe Matrix3d GeMatrixToMgd(OdGeMatrix3d* mat)
    {
      double[] data = new double[0x10];
      double* source = (double*) mat;
      for (int row = 0; row < 0x10; row += 4)
      {
        for (int column = 0; column < 4; column++)
        {
          data[row + column] = *source;
          source++;
        }
      }
      return new Matrix3d(data);
    }

    /// <summary>
    /// This is the same copy as GeMatrixToMgd, for the other native matrix type; it relies on that
    /// struct being sixteen contiguous doubles.
    /// </summary>
    public static unsafe Matrix3d GdsMatrixToMgd(GdsMatrix* mat)
    {
      double[] data = new double[0x10];
      double* source = (double*) mat;
      for (int row = 0; row < 0x10; row += 4)
      {
        for (int column = 0; column < 4; column++)
        {
          data[row + column] = *source;
          source++;
        }
      }
      return new Matrix3d(data);
    }

    public static unsafe void MgdToGeMatrix(Matrix3d mat, OdGeMatrix3d* @out)
    {
      double[] numArray = mat.ToArray();
      double* target = (double*) @out;
      for (int row = 0; row < 0x10; row += 4)
      {
        for (int column = 0; column < 4; column++)
        {
          *target = numArray[row + column];
          target++;
        }
      }
    }

    /// <summary>
    /// Delegates the conversion to Marshaler and only casts the returned IntPtr to a resbuf
    /// pointer.
    /// </summary>
    public static unsafe resbuf* TypedValuesToGdsResbuf(TypedValue[] arr)
    {
      IntPtr ptr = Marshaler.TypedValuesToGdsResbuf(arr);
      return (resbuf*) ptr.ToPointer();
    }

    /// <summary>
    /// Builds a singly linked list with one resbuf per point, in collection order; an empty
    /// collection returns null. If any allocation fails, the nodes built so far are released
    /// through head and null is returned. The caller therefore gets either the whole list or
    /// nothing.
    /// </summary>
    public static unsafe resbuf* Point3dArrayToGdsResbuf(Point3dCollection pts)
    {
      resbuf* head = null;
      resbuf* tail = null;
      int count = pts.Count;
      for (int i = 0; i < count; i++)
      {
        resbuf* current = NativeMethods.odutNewRb(5009);
        if (current == null)
        {
          NativeMethods.odutRelRb(head);
          return null;
        }
        Point3d d = pts[i];
        // Coordinates are written from byte offset 8 onward, after the link pointer that occupies
        // the start of the record.
        double* coords = (double*) (((byte*) current) + 8);
        coords[0] = d.X;
        coords[1] = d.Y;
        coords[2] = d.Z;
        // The first node becomes both head and tail; each later node is appended after tail, so
        // the list order matches the collection order.
        if (head == null)
        {
          head = current;
          tail = current;
        }
        else
        {
          *((resbuf**) tail) = current;
          tail = current;
        }
      }
      return head;
    }
  }
}
