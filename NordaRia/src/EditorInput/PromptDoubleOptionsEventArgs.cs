/*
 * Gives event handlers the PromptDoubleOptions of a real-number prompt, stored as the reference
 * passed to the internal constructor.
 */
namespace NordaRia.EditorInput
{
  using System;

  public sealed class PromptDoubleOptionsEventArgs : EventArgs
  {
    private PromptDoubleOptions mOptions;

    internal PromptDoubleOptionsEventArgs(PromptDoubleOptions options)
    {
      this.mOptions = options;
    }

    public PromptDoubleOptions Options
    {
      get
      {
        return this.mOptions;
      }
    }
  }
}
