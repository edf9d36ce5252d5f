/*
 * Serves as the base for numeric prompts such as the double and distance options. It adds no
 * state: each constructor passes straight to PromptEditorOptions, and each overridden flag
 * property forwards to the same bit in the base flag word. Sealing AllowZero, AllowNone,
 * AllowNegative, UseDefaultValue and AllowArbitraryInput fixes those flags for every numeric
 * subclass. Subclasses can still override Only2d and UseDashedLine.
 */
namespace NordaRia.EditorInput
{
  using System.Runtime.InteropServices;

  public class PromptNumericalOptions : PromptEditorOptions
  {
    /// <summary>
    /// The string constructors inherit the starting flag word 1, so AllowNone begins false.
    /// </summary>
    protected PromptNumericalOptions(string messageAndKeywords, string globalKeywords) : base(messageAndKeywords, globalKeywords)
    {
    }

    protected PromptNumericalOptions(string message) : base(message)
    {
    }

    /// <summary>
    /// defVal is stored as the default directly by PromptOptions, which does not turn
    /// UseDefaultValue on.
    /// </summary>
    protected unsafe PromptNumericalOptions(char* promptString, int initGetFlags, char* pKeywords, object defVal) : base(promptString, initGetFlags, pKeywords, defVal)
    {
    }

    protected unsafe PromptNumericalOptions(char* promptString, int initGetFlags, char* pKeywords) : base(promptString, initGetFlags, pKeywords)
    {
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

    protected sealed override bool AllowNegative
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return base.AllowNegative;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        base.AllowNegative = value;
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
  }
}
