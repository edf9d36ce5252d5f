/*
 * Stores what a prompt shows and accepts: the message, its keyword collection, an optional default
 * value and whether that default applies. The string constructors parse their input through
 * PromptParser. The native constructors first build that input from a keyword string whose
 * displayed and global parts are split at the first underscore. FormatPrompt assembles the final
 * text, and subclasses set defaults through DefaultValueWorker, which also switches
 * UseDefaultValue on.
 */
namespace NordaRia.EditorInput
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  public abstract class PromptOptions
  {
    private bool mbReadonly;
    private bool mbAppendKwords;
    private string mStringMsg;
    private object mDefaultValue;
    private bool mbUseDefaultValue;
    private KeywordCollection mCollKwords;

    /// <summary>
    /// A null or empty keyword string leaves the raw prompt as the message, with an empty keyword
    /// collection. Otherwise, text before the first '_' is the displayed keyword list and the rest
    /// are the global names; with no '_' the whole string serves as both. For prompt "Angle" and
    /// keywords "Yes No _Y N", the string "Angle[Yes No]" is parsed with globals "Y N".
    /// </summary>
    internal unsafe PromptOptions(char* promptString, char* pKeywords, object defVal)
    {
      this.mbAppendKwords = true;
      this.mbUseDefaultValue = false;
      // Reading the first UTF-16 unit detects an empty native string before converting it.
      if ((pKeywords != null) && (*((ushort*) pKeywords) != 0))
      {
        string str;
        string globalKeywords = new string(pKeywords);
        string message = new string(pKeywords);
        int index = globalKeywords.IndexOf('_');
        if (index != -1)
        {
          message = globalKeywords.Substring(0, index);
          globalKeywords = globalKeywords.Substring(index + 1);
        }
        globalKeywords = globalKeywords.Trim();
        message = message.Trim();
        str = new string(promptString);
        str = str + "[";
        str = str + message;
        str = str + "]";
        this.SetMessageAndKeywords(str, globalKeywords);
      }
      else
      {
        this.mStringMsg = new string(promptString);
        this.mCollKwords = new KeywordCollection();
      }
      // Stored after keyword parsing, without setting UseDefaultValue, so FormatPrompt shows the
      // default but ApplyDefaults does not use it until the flag is set.
      this.mDefaultValue = defVal;
    }

    /// <summary>
    /// Uses the same keyword splitting as the constructor above, without a default value.
    /// </summary>
    internal unsafe PromptOptions(char* promptString, char* pKeywords)
    {
      this.mbAppendKwords = true;
      this.mbUseDefaultValue = false;
      if ((pKeywords != null) && (*((ushort*) pKeywords) != 0))
      {
        string str;
        string globalKeywords = new string(pKeywords);
        string message = new string(pKeywords);
        int index = globalKeywords.IndexOf('_');
        if (index != -1)
        {
          message = globalKeywords.Substring(0, index);
          globalKeywords = globalKeywords.Substring(index + 1);
        }
        globalKeywords = globalKeywords.Trim();
        message = message.Trim();
        str = new string(promptString);
        str = str + "[";
        str = str + message;
        str = str + "]";
        this.SetMessageAndKeywords(str, globalKeywords);
      }
      else
      {
        this.mStringMsg = new string(promptString);
        this.mCollKwords = new KeywordCollection();
      }
    }

    protected internal PromptOptions(string messageAndKeywords, string globalKeywords)
    {
      this.mbAppendKwords = true;
      this.mbUseDefaultValue = false;
      this.SetMessageAndKeywords(messageAndKeywords, globalKeywords);
    }

    protected internal PromptOptions(string message)
    {
      this.mbAppendKwords = true;
      this.mStringMsg = message;
      this.mbUseDefaultValue = false;
      this.mCollKwords = new KeywordCollection();
    }

    /// <summary>
    /// Trailing spaces and colons are stripped from the message, and the keyword display is
    /// appended when AppendKeywordsToMessage is on and the display is non-null. Any default is
    /// added in angle brackets, then ": " is appended and leading spaces are dropped. For message
    /// "Angle: ", an empty keyword display and default 90, the result is "Angle &lt;90&gt;: ".
    /// </summary>
    protected internal string FormatPrompt()
    {
      string str;
      string str2;
      string str3;
      bool defAvail;
      string str4 = " :";
      str2 = this.mStringMsg.TrimEnd(str4.ToCharArray());
      defAvail = this.mDefaultValue != null;
      // A collection is created on demand so GetDisplayString can always be called.
      if (this.mCollKwords == null)
      {
        this.mCollKwords = new KeywordCollection();
      }
      // defAvail tells the keyword display whether a default value exists.
      str3 = this.mCollKwords.GetDisplayString(defAvail);
      if (this.mbAppendKwords && (str3 != null))
      {
        str = string.Format("{0}{1}", str2, str3);
      }
      else
      {
        str = str2;
      }
      if (this.mDefaultValue != null)
      {
        str = str + string.Format(" <{0}>", this.GetDefaultValueString());
      }
      str = str + ": ";
      str = str.TrimStart(new char[] { ' ' });
      return str;
    }

    /// <summary>
    /// Throws NullReferenceException when no default is stored; FormatPrompt calls it only after
    /// checking that one exists.
    /// </summary>
    protected internal virtual string GetDefaultValueString()
    {
      object mDefaultValue = this.mDefaultValue;
      if (mDefaultValue == null)
      {
        throw new NullReferenceException("DefaultValue is not set.");
      }
      return mDefaultValue.ToString();
    }

    /// <summary>
    /// In this class it produces no result and returns null.
    /// </summary>
    protected internal virtual PromptResult DoIt()
    {
      return null;
    }

    /// <summary>
    /// Replaces both the message and the keyword collection with the parser's output. Throws
    /// FormatException when the object is read-only.
    /// </summary>
    public void SetMessageAndKeywords(string messageAndKeywords, string globalKeywords)
    {
      if (this.mbReadonly)
      {
        throw new FormatException("The Object is Read only");
      }
      PromptParser parser = new PromptParser();
      parser.Parse(messageAndKeywords, globalKeywords);
      this.mStringMsg = parser.Prompt;
      this.mCollKwords = parser.Keywords;
    }

    public bool IsReadOnly
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return this.mbReadonly;
      }
    }

    public KeywordCollection Keywords
    {
      get
      {
        return this.mCollKwords;
      }
    }

    public bool AppendKeywordsToMessage
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return this.mbAppendKwords;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        this.mbAppendKwords = value;
      }
    }

    public string Message
    {
      get
      {
        return this.mStringMsg;
      }
      set
      {
        this.mStringMsg = value;
      }
    }

    /// <summary>
    /// Returns the message unchanged.
    /// </summary>
    internal static string TrimTrailingCharacters(string message)
    {
      return message;
    }

    /// <summary>
    /// The setter throws FormatException on a read-only object; the getter does not check.
    /// </summary>
    protected virtual bool UseDefaultValue
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return this.mbUseDefaultValue;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        if (this.mbReadonly)
        {
          throw new FormatException("The Object is Read only");
        }
        this.mbUseDefaultValue = value;
      }
    }

    /// <summary>
    /// True when the keyword collection names a default keyword; ApplyDefaults falls back to it
    /// when no default value is in use.
    /// </summary>
    protected virtual bool HasDefaultKeyword
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return (this.mCollKwords.Default != null);
      }
    }

    /// <summary>
    /// Setting any value, null included, first switches UseDefaultValue on through the virtual
    /// property. On a read-only object this throws FormatException before the value is stored.
    /// </summary>
    protected object DefaultValueWorker
    {
      get
      {
        return this.mDefaultValue;
      }
      set
      {
        this.UseDefaultValue = true;
        this.mDefaultValue = value;
      }
    }

    protected void throwIfReadOnly()
    {
      if (this.mbReadonly)
      {
        throw new FormatException("The Object is Read only");
      }
    }
  }
}
