/*
 * Hands the PromptDistanceOptions of a distance prompt to event handlers as the same reference it
 * was created with.
 */
namespace NordaRia.EditorInput
{
  using System;

  public sealed class PromptDistanceOptionsEventArgs : EventArgs
  {
    private PromptDistanceOptions mOptions;

    internal PromptDistanceOptionsEventArgs(PromptDistanceOptions options)
    {
      this.mOptions = options;
    }

    public PromptDistanceOptions Options
    {
      get
      {
        return this.mOptions;
      }
    }
  }
}
