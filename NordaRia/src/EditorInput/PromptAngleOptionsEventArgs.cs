/*
 * Carries the PromptAngleOptions of an angle prompt to event handlers, holding the same reference
 * it was given.
 */
namespace NordaRia.EditorInput
{
  using System;

  public sealed class PromptAngleOptionsEventArgs : EventArgs
  {
    private PromptAngleOptions mOptions;

    internal PromptAngleOptionsEventArgs(PromptAngleOptions options)
    {
      this.mOptions = options;
    }

    public PromptAngleOptions Options
    {
      get
      {
        return this.mOptions;
      }
    }
  }
}
