/*
 * Holds the settings for a distance prompt, adding an optional base point to the numeric prompt
 * flags. The internal constructor takes a native prompt string, a flag word and a keyword string.
 * A non-null native point becomes BasePoint with UseBasePoint turned on. The string constructors
 * start with no base point.
 */
namespace NordaRia.EditorInput
{
  using NordaRia.Geometry;
  using System.Runtime.InteropServices;

  public sealed class PromptDistanceOptions : PromptNumericalOptions
  {
    private bool mbUseBasePoint;
    private Point3d mBasePoint;

    /// <summary>
    /// pointIn is read as three consecutive doubles X, Y and Z. A null pointer leaves BasePoint at
    /// its default value and the flag off.
    /// </summary>
    internal unsafe PromptDistanceOptions(OdGePoint3d* pointIn, char* promptString, int initGetFlags, char* pKeywords) : base(promptString, initGetFlags, pKeywords)
    {
      if (pointIn != null)
      {
        this.mbUseBasePoint = true;
        double* coords = (double*) pointIn;
        Point3d point = new Point3d(coords[0], coords[1], coords[2]);
        this.mBasePoint = point;
      }
      else
      {
        this.mbUseBasePoint = false;
      }
    }

    public PromptDistanceOptions(string messageAndKeywords, string globalKeywords) : base(messageAndKeywords, globalKeywords)
    {
      this.mbUseBasePoint = false;
    }

    public PromptDistanceOptions(string message) : base(message)
    {
      this.mbUseBasePoint = false;
    }

    /// <summary>
    /// Setting a value turns UseDefaultValue on. Reading before a value exists throws, because null
    /// cannot be unboxed to double.
    /// </summary>
    public double DefaultValue
    {
      get
      {
        return (double) base.DefaultValueWorker;
      }
      set
      {
        base.DefaultValueWorker = value;
      }
    }

    /// <summary>
    /// Only2d is bit 0x40 of the flag word kept in PromptEditorOptions.
    /// </summary>
    protected sealed override bool Only2d
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return base.Only2d;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        base.Only2d = value;
      }
    }

    protected sealed override bool UseDashedLine
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return base.UseDashedLine;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        base.UseDashedLine = value;
      }
    }

    public Point3d BasePoint
    {
      get
      {
        return this.mBasePoint;
      }
      set
      {
        this.mBasePoint = value;
      }
    }

    public bool UseBasePoint
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return this.mbUseBasePoint;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        this.mbUseBasePoint = value;
      }
    }
  }
}
