/*
 * Bundles a dialog control with up to four TabbedDialogAction callbacks for OK, Cancel, Help and
 * Apply. Only the two five-argument constructors store anything; the shorter overloads leave the
 * control and every callback null.
 */
namespace NordaRia.ApplicationServices {
  using System.Windows;
  using System.Windows.Forms;
  using System.Security.Permissions;
  using System.Runtime.ExceptionServices;

  public sealed class TabbedDialogExtension {

    /// <summary>
    /// Typed as object so that both constructor families can store into it.
    /// </summary>
    object m_control;
    TabbedDialogAction m_onOk;
    TabbedDialogAction m_onCancel;
    TabbedDialogAction m_onHelp;
    TabbedDialogAction m_onApply;

    /// <summary>
    /// The Control and object overload families mirror each other, and an argument whose static
    /// type is Control selects the Control version.
    /// </summary>
    public TabbedDialogExtension(Control control, TabbedDialogAction onOK){
    }

    public TabbedDialogExtension(Control control, TabbedDialogAction onOK, TabbedDialogAction onCancel){
    }

    public TabbedDialogExtension(Control control, TabbedDialogAction onOK, TabbedDialogAction onCancel, TabbedDialogAction onHelp){
    }

    public TabbedDialogExtension(Control control, TabbedDialogAction onOK, TabbedDialogAction onCancel, TabbedDialogAction onHelp,TabbedDialogAction onApply){
      m_control = control;
      m_onOk = onOK;
      m_onCancel = onCancel;
      m_onHelp = onHelp;
      m_onApply = onApply;
    }


    public TabbedDialogExtension(object control, TabbedDialogAction onOK){
    }

    public TabbedDialogExtension(object control, TabbedDialogAction onOK, TabbedDialogAction onCancel){
    }

    public TabbedDialogExtension(object control, TabbedDialogAction onOK, TabbedDialogAction onCancel, TabbedDialogAction onHelp){
    }

    public TabbedDialogExtension(object control, TabbedDialogAction onOK, TabbedDialogAction onCancel, TabbedDialogAction onHelp,TabbedDialogAction onApply){
      m_control = control;
      m_onOk = onOK;
      m_onCancel = onCancel;
      m_onHelp = onHelp;
      m_onApply = onApply;
    }

  } 

}
