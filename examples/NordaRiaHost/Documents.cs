/*
 * Runs a scripted session against the host stub and prints what reaches the plug-in. It opens two
 * documents, activates the first, attaches a watcher to each one, then calls Module1's reactor
 * callbacks directly as the host would, and checks the vetoes the host stub records. It then
 * subscribes application events, inspects the event bits the host reactor is told about, removes
 * the handlers, shows modal and modeless dialogs, and checks screen repaints and view focus.
 */
using System;
using System.Windows.Forms;
using Application = NordaRia.ApplicationServices.Application;
using NordaRia.ApplicationServices;

namespace NordaRiaHost
{
    /// <summary>
    /// Plays the host for documents, application events and dialogs: opens two drawings, reports
    /// document and lock-mode events through Module1's callbacks, drives the application reactor and
    /// shows the plug-in's dialogs.
    /// </summary>
    static unsafe class Documents
    {
        /// <summary>The plug-in: listens through NordaRia's public API and prints what it receives.</summary>
        sealed class DocumentWatcher
        {
            public void Attach(Document doc, string name)
            {
                // Each lambda captures name so the output shows which drawing raised the event.
                doc.CommandWillStart += (s, e) => Console.WriteLine("  " + name + " CommandWillStart " + e.GlobalCommandName);
                doc.CommandEnded += (s, e) => Console.WriteLine("  " + name + " CommandEnded " + e.GlobalCommandName);
                doc.UnknownCommand += (s, e) => Console.WriteLine("  " + name + " UnknownCommand " + e.GlobalCommandName);
                doc.LispWillStart += (s, e) => Console.WriteLine("  " + name + " LispWillStart " + e.FirstLine);
                doc.ViewChanged += (s, e) => Console.WriteLine("  " + name + " ViewChanged");
                // The veto is read back later from the host editor's closeVetoed flag.
                doc.BeginDocumentClose += (s, e) => { Console.WriteLine("  " + name + " BeginDocumentClose: veto"); e.Veto(); };
            }

            public void OnLockModeChanged(object sender, DocumentLockModeChangedEventArgs e)
            {
                Console.WriteLine("  DocumentLockModeChanged " + e.MyPreviousMode + " -> " + e.MyCurrentMode + " (document " + e.CurrentMode + ") by " + e.GlobalCommandName + ": veto");
                // The veto is read back from DocManagerReactor's vetoed flag after the callback
                // returns.
                e.Veto();
            }

            public void OnIdle(object sender, EventArgs e) => Console.WriteLine("  Idle");
            public void OnMessage(object sender, PreTranslateMessageEventArgs e) => Console.WriteLine("  PreTranslateMessage message " + e.Message.message);
            public void OnBeginCustomization(object sender, EventArgs e) => Console.WriteLine("  BeginCustomizationMode");
            public void OnOptionDialog(object sender, TabbedDialogEventArgs e) => Console.WriteLine("  DisplayingOptionDialog");
        }

        /// <summary>A dialog that closes itself with OK as soon as it is shown.</summary>
        static Form SelfClosing(string text)
        {
            Form form = new Form { Text = text, ShowInTaskbar = false };
            // Shown fires once the form is displayed, so setting OK and closing ends ShowDialog
            // with OK and no user input.
            form.Shown += (s, e) => { form.DialogResult = DialogResult.OK; form.Close(); };
            return form;
        }

        public static void Run()
        {
            // The first drawing is activated so it can be compared with MdiActiveDocument, and so
            // the callbacks below are sent while Drawing1 is active.
            GcApDocument* first = CadHost.OpenDocument(), second = CadHost.OpenDocument();
            CadHost.ActivateDocument(first);
            DocumentWatcher watcher = new DocumentWatcher();
            int n = 0;
            // The pre-increment names documents Drawing1, Drawing2 in enumeration order, and n
            // ends as the document count.
            foreach (Document doc in Application.DocumentManager)
                watcher.Attach(doc, "Drawing" + ++n);
            Console.WriteLine("Documents open: " + n + "; active is Drawing1: " + (Application.DocumentManager.MdiActiveDocument == Document.Create(first)));

            Console.WriteLine("Host reports document events (Drawing2's are dropped, it is not active):");
            // Pinning the literals gives char pointers for the callbacks. The pointers are valid
            // only inside this block, which is why the lock-mode callback that uses line sits here
            // too.
            fixed (char* line = "LINE", pline = "PLINE", foo = "FOO", lisp = "(command \"LINE\")")
            {
                Module1.OnCommandWillStart(first->reactor, line);
                Module1.OnCommandEnded(first->reactor, line);
                // This goes through the inactive second drawing, and the run expects it to print
                // nothing.
                Module1.OnCommandWillStart(second->reactor, pline);
                Module1.OnUnknownCommand(first->reactor, foo, null);
                Module1.OnLispWillStart(first->reactor, lisp);
                Module1.OnViewChanged(first->reactor);
                Module1.OnBeginDocumentClose(first->reactor, null);
                Console.WriteLine("  host's editor heard the close veto: " + (((OdEditorImpl*)Module1.odedEditor())->closeVetoed == 1));

                // The handler must be subscribed before the callback, or no veto would reach the
                // host.
                Application.DocumentManager.DocumentLockModeChanged += watcher.OnLockModeChanged;
                Module1.OnDocumentLockModeChanged(CadHost.DocManagerReactor, first, GcAp.DocLockMode.kNotLocked, GcAp.DocLockMode.kWrite, GcAp.DocLockMode.kAutoWrite, line);
                Console.WriteLine("  host heard the lock-mode veto: " + (CadHost.DocManagerReactor->vetoed == 1));
            }

            // Subscribed before ActivateAndNotify so that the switch to the second drawing is
            // seen.
            Application.DocumentManager.DocumentActivated += (s, e) => Console.WriteLine("  DocumentActivated: Drawing2 " + (e.Document == Document.Create(second)));
            CadHost.ActivateAndNotify(second);

            Console.WriteLine("Application reactor:");
            Application.Idle += watcher.OnIdle;
            Application.PreTranslateMessage += watcher.OnMessage;
            Application.BeginCustomizationMode += watcher.OnBeginCustomization;
            Application.DisplayingOptionDialog += watcher.OnOptionDialog;
            // events is the host reactor's bitmask, reflecting the application events that now
            // have handlers.
            Console.WriteLine("  event bits referred: " + CadHost.AppReactor->events);
            // Idle is raised only when the host reports bit 4096.
            if (CadHost.Reports(4096))
                Application.OnIdle();
            // With a handler, OnPreTranslateMessage copies the message into a WPF MSG, which Mono's
            // WindowsBase does not implement: that path is followed through the code, not run.
            Console.WriteLine("  PreTranslateMessage bit referred: " + CadHost.Reports(32768));
            Application.OnCustomizationModeChange(true);
            Application.addOptionsDlgTab(null);
            Application.Idle -= watcher.OnIdle;
            Application.PreTranslateMessage -= watcher.OnMessage;
            Application.BeginCustomizationMode -= watcher.OnBeginCustomization;
            Application.DisplayingOptionDialog -= watcher.OnOptionDialog;
            tagMSG msg = new tagMSG { message = 0x0201, pt = 40, pt_y = 30 };
            // With every handler removed, the bits are printed again. OnPreTranslateMessage is
            // called with no handler left, so the WPF message copy described above is not reached.
            Console.WriteLine("  after removing the handlers: bits " + CadHost.AppReactor->events + ", OnPreTranslateMessage returns " + Application.OnPreTranslateMessage(&msg));

            // A zero handle asks the screen's scale. The 150x90 pixel size is converted to
            // device-independent units.
            Console.WriteLine("Dialogs (scale " + NordaRia.Windows.Window.GetDeviceIndependentScale(IntPtr.Zero) + "; 150x90 px = " + Application.ToSystemWindowsSize(new System.Drawing.Size(150, 90)) + " units):");
            Console.WriteLine("  modal: " + Application.ShowModalDialog(SelfClosing("Plain")));
            using (Form owner = new Form { Text = "Host window", ShowInTaskbar = false })
            {
                owner.Show();
                // The same dialog call is made with an IWin32Window owner, then with a raw window
                // handle.
                Console.WriteLine("  modal, IWin32Window owner: " + Application.ShowModalDialog(owner, SelfClosing("Owned"), true));
                Console.WriteLine("  modal, raw window handle owner: " + Application.ShowModalDialog(owner.Handle, SelfClosing("By handle")));
                Form modeless = new Form { Text = "Modeless", ShowInTaskbar = false };
                Application.ShowModelessDialog(owner.Handle, modeless);
                // Owner stays null when the parent was set by raw handle rather than by a Form.
                Console.WriteLine("  modeless, raw window handle owner: visible " + modeless.Visible + ", owner " + (modeless.Owner == null ? "(host window by handle)" : modeless.Owner.Text));
                // The modeless form is closed inside the using block, before the owner is
                // disposed.
                modeless.Close();
            }

            // DisplayUpdates is snapshotted first, so the difference counts the repaints
            // UpdateScreen causes.
            int updates = CadHost.DisplayUpdates;
            Application.UpdateScreen();
            NordaRia.Internal.Utils.SetFocusToDwgView();
            // FocusedView is checked for null before its focused flag is read.
            Console.WriteLine("UpdateScreen repaints: " + (CadHost.DisplayUpdates - updates) + "; drawing view focused: " + (CadHost.FocusedView != null && CadHost.FocusedView->focused == 1));
        }
    }
}
