/*
 * Adds a packed integer of prompt flags to PromptOptions. It also adds the step that turns an
 * empty reply into the default value or the default keyword. Each flag property reads or writes
 * one bit of mnInitGet; some bits store the property's negation (a set bit means disallowed),
 * others store it directly. The native constructors take the whole word as given. The string
 * constructors start with 1, which sets only the bit behind AllowNone, so AllowNone starts false.
 */
namespace NordaRia.EditorInput
{
  using System.Runtime.InteropServices;

  public abstract class PromptEditorOptions : PromptOptions
  {
    /// <summary>
    /// Bit layout as used below: 0x1 set means no empty input, 0x2 no zero, 0x4 no negative and 0x8
    /// limits not checked. 0x20 means dashed line, 0x40 2D only and 0x80 arbitrary input.
    /// </summary>
    private int mnInitGet;

    internal unsafe PromptEditorOptions(char* promptString, int initGetFlags, char* pKeywords, object defVal) : base(promptString, pKeywords, defVal)
    {
      this.mnInitGet = initGetFlags;
    }

    internal unsafe PromptEditorOptions(char* promptString, int initGetFlags, char* pKeywords) : base(promptString, pKeywords)
    {
      this.mnInitGet = initGetFlags;
    }

    protected internal PromptEditorOptions(string messageAndKeywords, string globalKeywords) : base(messageAndKeywords, globalKeywords)
    {
      this.mnInitGet = 1;
    }

    protected internal PromptEditorOptions(string message) : base(message)
    {
      this.mnInitGet = 1;
    }

    /// <summary>
    /// Only a None status is rewritten. With a default value in use, the status becomes OK and the
    /// stored default is returned in place of value. Otherwise, if there is a default keyword, the
    /// status becomes Keyword and value is returned unchanged. stringResult is not read.
    /// </summary>
    protected unsafe object ApplyDefaults(int* retcode, string stringResult, object value)
    {
      if (*retcode == (int)PromptStatus.None)
      {
        if (base.UseDefaultValue)
        {
          *retcode = (int)PromptStatus.OK;
          return base.DefaultValueWorker;
        }
        if (base.HasDefaultKeyword)
        {
          *retcode = (int)PromptStatus.Keyword;
        }
      }
      return value;
    }

    /// <summary>
    /// Applies the same status rewrite as the overload above, for callers that have no value to
    /// replace.
    /// </summary>
    protected unsafe void ApplyDefaults(int* retcode, string stringResult)
    {
      if (*retcode == (int)PromptStatus.None)
      {
        if (base.UseDefaultValue)
        {
          *retcode = (int)PromptStatus.OK;
        }
        else if (base.HasDefaultKeyword)
        {
          *retcode = (int)PromptStatus.Keyword;
        }
      }
    }

    protected virtual bool Only2d
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return (((this.mnInitGet >> 6) & 1) != 0);
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        if (value)
        {
          this.mnInitGet |= 0x40;
        }
        else
        {
          // -65 is the complement of 0x40, so only that bit is cleared.
          this.mnInitGet &= -65;
        }
      }
    }

    protected virtual bool AllowZero
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        // This bit is inverted: AllowZero is true while bit 0x2 is clear.
        return (((this.mnInitGet >> 1) & 1) == 0);
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        if (!value)
        {
          this.mnInitGet |= 2;
        }
        else
        {
          // -3 is the complement of 2, so only the no-zero bit is cleared.
          this.mnInitGet &= -3;
        }
      }
    }

    protected virtual bool AllowNone
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        // For example, the initial word 1 gives false and a word of 0 gives true.
        return ((this.mnInitGet & 1) == 0);
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        if (!value)
        {
          this.mnInitGet |= 1;
        }
        else
        {
          this.mnInitGet &= -2;
        }
      }
    }

    protected virtual bool AllowNegative
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return (((this.mnInitGet >> 2) & 1) == 0);
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        if (!value)
        {
          this.mnInitGet |= 4;
        }
        else
        {
          this.mnInitGet &= -5;
        }
      }
    }

    protected virtual bool LimitsChecked
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        // Also inverted: a set 0x8 bit makes LimitsChecked false.
        return (((this.mnInitGet >> 3) & 1) == 0);
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        if (!value)
        {
          this.mnInitGet |= 8;
        }
        else
        {
          this.mnInitGet &= -9;
        }
      }
    }

    protected virtual bool UseDashedLine
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return (((this.mnInitGet >> 5) & 1) != 0);
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        if (value)
        {
          this.mnInitGet |= 0x20;
        }
        else
        {
          // -33 is the complement of 0x20.
          this.mnInitGet &= -33;
        }
      }
    }

    protected virtual bool AllowArbitraryInput
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return (((this.mnInitGet >> 7) & 1) != 0);
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        if (value)
        {
          this.mnInitGet |= 0x80;
        }
        else
        {
          this.mnInitGet &= -129;
        }
      }
    }

    private int InitGetFlags
    {
      get
      {
        return this.mnInitGet;
      }
      set
      {
        this.mnInitGet = value;
      }
    }
  }
}
