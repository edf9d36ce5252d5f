/*
 * Holds the result of a real-number prompt: the status and text from PromptResult plus the number
 * entered.
 */
namespace NordaRia.EditorInput
{
  using NordaRia.Runtime;
  using System;

  public sealed class PromptDoubleResult : PromptResult
  {
    private double mValue;

    /// <summary>
    /// The integer code goes through translateReturnCode, so it must use the native status
    /// numbering.
    /// </summary>
    internal PromptDoubleResult(int retcode, string stringResult, double value) : base(EditorUtilities.translateReturnCode(retcode), stringResult)
    {
      this.mValue = value;
    }

    internal unsafe PromptDoubleResult(Oda.PromptStatus retcode, double value, char* stringResult) : base(retcode, stringResult)
    {
      this.mValue = value;
    }

    internal PromptDoubleResult(PromptStatus status, string result, double value) : base(status, result)
    {
      this.mValue = value;
    }

    /// <summary>
    /// value must be a boxed double; any other type throws InvalidCastException.
    /// </summary>
    internal sealed override void SetValue(object value)
    {
      this.mValue = (double) value;
    }

    /// <summary>
    /// For status OK and value 2.5 this yields ((OK,),2.5), with the number formatted by provider.
    /// </summary>
    public sealed override string ToString(IFormatProvider provider)
    {
      object[] args = new object[] { base.Status, this.mValue };
      return string.Format(provider, "(({0},),{1})", args);
    }

    public sealed override string ToString()
    {
      return this.ToString(null);
    }

    public double Value
    {
      get
      {
        return this.mValue;
      }
    }
  }
}
