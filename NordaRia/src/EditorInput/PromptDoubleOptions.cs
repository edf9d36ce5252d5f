/*
 * Holds the settings for a prompt that reads a real number, with a typed DefaultValue over the
 * untyped default stored in the base class.
 */
namespace NordaRia.EditorInput
{
  public sealed class PromptDoubleOptions : PromptNumericalOptions
  {
    /// <summary>
    /// dfault must be non-null. Its value becomes the default, and assigning through
    /// DefaultValueWorker also turns UseDefaultValue on.
    /// </summary>
    internal unsafe PromptDoubleOptions(double* dfault, char* promptString, int initGetFlags, char* pKeywords) : base(promptString, initGetFlags, pKeywords)
    {
      base.DefaultValueWorker = *dfault;
    }

    public PromptDoubleOptions(string messageAndKeywords, string globalKeywords) : base(messageAndKeywords, globalKeywords)
    {
    }

    public PromptDoubleOptions(string message) : base(message)
    {
    }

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
  }
}
