/*
 * Holds the settings for asking the user for an angle. These are the prompt text and keywords from
 * the base classes, an optional default angle, and whether to measure from an angle base and from
 * a base point. The overridden flag properties only forward to PromptEditorOptions, which keeps
 * them as bits of one integer; sealing them fixes that behaviour for angle prompts. Both
 * constructors start with the angle base on and the base point off.
 */
namespace NordaRia.EditorInput
{
  using NordaRia.DatabaseServices;
  using NordaRia.Geometry;
  using System.Runtime.InteropServices;

  public sealed class PromptAngleOptions : PromptEditorOptions
  {
    private bool mbUseAngleBase;
    private bool mbUseBasePoint;
    private Point3d mBasePoint;

    /// <summary>
    /// messageAndKeywords is split by PromptOptions.SetMessageAndKeywords into the prompt text and
    /// the keyword collection.
    /// </summary>
    public PromptAngleOptions(string messageAndKeywords, string globalKeywords) : base(messageAndKeywords, globalKeywords)
    {
      this.mbUseAngleBase = true;
      this.mbUseBasePoint = false;
    }

    public PromptAngleOptions(string message) : base(message)
    {
      this.mbUseAngleBase = true;
      this.mbUseBasePoint = false;
    }

    /// <summary>
    /// Setting a value also turns UseDefaultValue on through DefaultValueWorker. Reading before any
    /// default exists unboxes null to double and throws.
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

    protected sealed override bool AllowZero
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return base.AllowZero;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        base.AllowZero = value;
      }
    }

    protected sealed override bool AllowNone
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return base.AllowNone;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        base.AllowNone = value;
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

    protected sealed override bool UseDefaultValue
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return base.UseDefaultValue;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        base.UseDefaultValue = value;
      }
    }

    protected sealed override bool AllowArbitraryInput
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return base.AllowArbitraryInput;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        base.AllowArbitraryInput = value;
      }
    }

    public bool UseAngleBase
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return this.mbUseAngleBase;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        this.mbUseAngleBase = value;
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

    /// <summary>
    /// The stored point is kept even while UseBasePoint is false; only the flag says whether the
    /// point applies.
    /// </summary>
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
  }
}
