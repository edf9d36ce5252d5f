/*
 * Passes a PromptDoubleResult to event handlers, holding the reference given to the internal
 * constructor.
 */
namespace NordaRia.EditorInput
{
  using System;

  public sealed class PromptDoubleResultEventArgs : EventArgs
  {
    private PromptDoubleResult mResult;

    internal PromptDoubleResultEventArgs(PromptDoubleResult result)
    {
      this.mResult = result;
    }

    public PromptDoubleResult Result
    {
      get
      {
        return this.mResult;
      }
    }
  }
}
