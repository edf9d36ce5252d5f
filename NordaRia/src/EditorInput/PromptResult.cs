/*
 * Holds the base result of an editor prompt: a managed status and the text the user entered. The
 * constructors take a managed status directly, a native integer code, or a native status enum with
 * a native string. The last two are converted through EditorUtilities. Subclasses such as
 * PromptDoubleResult add a typed value and override SetValue and ToString.
 */
namespace NordaRia.EditorInput
{
  using System;
  using System.Runtime.CompilerServices;

  public class PromptResult
  {
    private PromptStatus mStatus;
    private string mStringResult;

    internal PromptResult(PromptStatus status, string result)
    {
      this.mStatus = status;
      this.mStringResult = result;
    }

    /// <summary>
    /// The code is read with the native enum numbering; values outside the five mapped ones become
    /// Other.
    /// </summary>
    internal PromptResult(int retcode, string stringResult)
    {
      this.mStatus = EditorUtilities.translateReturnCode(retcode);
      this.mStringResult = stringResult;
    }

    /// <summary>
    /// stringResult is read as a null-terminated native string and copied into a managed string.
    /// </summary>
    internal unsafe PromptResult(Oda.PromptStatus retcode, char* stringResult)
    {
      this.mStatus = EditorUtilities.translateGrxPromptStatus(retcode);
      this.mStringResult = new string(stringResult);
    }

    /// <summary>
    /// For status Cancel and text "abc" this yields (Cancel,abc).
    /// </summary>
    public virtual string ToString(IFormatProvider provider)
    {
      object[] args = new object[] { this.mStatus, this.mStringResult };
      return string.Format(provider, "({0},{1})", args);
    }

    public override string ToString()
    {
      return this.ToString(null);
    }

    public string StringResult
    {
      get
      {
        return this.mStringResult;
      }
      set
      {
        this.mStringResult = value;
      }
    }

    public PromptStatus Status
    {
      get
      {
        return this.mStatus;
      }
      set
      {
        this.mStatus = value;
      }
    }

    internal void SetStatus(PromptStatus val)
    {
      this.mStatus = val;
    }

    internal void SetStringResult(string val)
    {
      this.mStringResult = val;
    }

    /// <summary>
    /// Does nothing in this class; PromptDoubleResult overrides it to store its number.
    /// </summary>
    internal virtual void SetValue(object val)
    {
    }
  }
}
