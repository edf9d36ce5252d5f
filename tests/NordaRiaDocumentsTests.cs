/*
 * Drives the document and application wrappers from the host's side. The tests call Module1's
 * native callbacks and Application's host entries with documents and reactors made by CadHost.
 * They check which managed handlers a callback reaches and what goes back to the host through
 * fields such as closeVetoed and vetoed. They also check how subscriptions turn host notifications
 * on and off. Document.Create must return the same wrapper for the same native document, which
 * several asserts compare with Assert.Same. CadHost and Application state is shared, so some tests
 * remove their handlers or count relative to the values they find.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using NordaRia.ApplicationServices;
using Xunit;
using Application = NordaRia.ApplicationServices.Application;

namespace Tests
{
    /// <summary>Plays the host as the NordaRiaHost example does: Module1's callbacks and Application's host entries.</summary>
    public unsafe class NordaRiaDocumentsTests
    {
        [Fact]
        public void DocumentEventsReachTheActiveDocumentOnly()
        {
            // Only active is activated. The command callback on other's reactor must reach no
            // handler, as the expected list has no "other" entry.
            GcApDocument* active = CadHost.OpenDocument(), other = CadHost.OpenDocument();
            CadHost.ActivateDocument(active);
            List<string> heard = new List<string>();
            Document.Create(active).CommandWillStart += (s, e) => heard.Add("active " + e.GlobalCommandName);
            Document.Create(active).ViewChanged += (s, e) => heard.Add("active view");
            Document.Create(other).CommandWillStart += (s, e) => heard.Add("other " + e.GlobalCommandName);
            // This handler vetoes the close, and the veto must come back to the host editor as
            // closeVetoed set to one.
            Document.Create(active).BeginDocumentClose += (s, e) => e.Veto();
            fixed (char* line = "LINE")
            {
                Module1.OnCommandWillStart(active->reactor, line);
                Module1.OnCommandWillStart(other->reactor, line);
            }
            Module1.OnViewChanged(active->reactor);
            ((OdEditorImpl*)Module1.odedEditor())->closeVetoed = 0;
            // closeVetoed was cleared on the line before, so a one afterwards can only come from
            // this call's veto.
            Module1.OnBeginDocumentClose(active->reactor, null);
            Assert.Equal(new[] { "active LINE", "active view" }, heard);
            // The active document is also the manager's MdiActiveDocument, as the very same
            // wrapper object.
            Assert.Same(Document.Create(active), Application.DocumentManager.MdiActiveDocument);
            Assert.Equal(1, ((OdEditorImpl*)Module1.odedEditor())->closeVetoed);
        }

        [Fact]
        public void LockModeChangeReachesTheCollectionAndOnlyAVetoReachesTheHost()
        {
            GcApDocument* doc = CadHost.OpenDocument();
            DocumentLockModeChangedEventArgs seen = null;
            DocumentLockModeChangedEventHandler look = (s, e) => seen = e, veto = (s, e) => e.Veto();
            Application.DocumentManager.DocumentLockModeChanged += look;
            // vetoed is cleared first because the manager reactor is shared across tests.
            CadHost.DocManagerReactor->vetoed = 0;
            fixed (char* cmd = "ERASE")
            {
                Module1.OnDocumentLockModeChanged(CadHost.DocManagerReactor, doc, GcAp.DocLockMode.kNotLocked, GcAp.DocLockMode.kWrite, GcAp.DocLockMode.kAutoWrite, cmd);
                // With only an observing handler attached, nothing is reported back to the host.
                Assert.Equal(0, CadHost.DocManagerReactor->vetoed);
                Application.DocumentManager.DocumentLockModeChanged += veto;
                // With the veto handler added, this second call is what must set vetoed to one.
                Module1.OnDocumentLockModeChanged(CadHost.DocManagerReactor, doc, GcAp.DocLockMode.kNotLocked, GcAp.DocLockMode.kWrite, GcAp.DocLockMode.kAutoWrite, cmd);
            }
            Application.DocumentManager.DocumentLockModeChanged -= look;
            Application.DocumentManager.DocumentLockModeChanged -= veto;
            Assert.Equal(1, CadHost.DocManagerReactor->vetoed);
            // The host modes map one to one: kNotLocked, kWrite and kAutoWrite become NotLocked,
            // Write and AutoWrite, the last as the event's CurrentMode.
            Assert.Equal(DocumentLockMode.NotLocked, seen.MyPreviousMode);
            Assert.Equal(DocumentLockMode.Write, seen.MyCurrentMode);
            Assert.Equal(DocumentLockMode.AutoWrite, seen.CurrentMode);
            Assert.Equal("ERASE", seen.GlobalCommandName);
            Assert.Same(Document.Create(doc), seen.Document);
        }

        [Fact]
        public void AnEventBitIsReleasedOnlyWhenItsLastHandlerGoes()
        {
            int idles = 0;
            EventHandler one = (s, e) => idles++, two = (s, e) => idles += 10;
            Application.Idle += one;
            Application.Idle += two;
            // Both handlers run once, so idles becomes 1 + 10 = 11.
            Application.OnIdle();
            Application.Idle -= one;
            // Bit 4096 stays reported to the host while one handler is left and is released only
            // with the last one.
            Assert.True(CadHost.Reports(4096));
            Application.Idle -= two;
            Assert.False(CadHost.Reports(4096));
            // With no handlers left, OnIdle adds nothing and the total stays 11.
            Application.OnIdle();
            Assert.Equal(11, idles);
        }

        [Fact]
        public void HostCallbacksReachTheApplicationHandlers()
        {
            List<string> heard = new List<string>();
            EventHandler end = (s, e) => heard.Add("end"), begin = (s, e) => heard.Add("begin");
            TabbedDialogEventHandler tabs = (s, e) => heard.Add("options");
            Application.EndCustomizationMode += end;
            Application.BeginCustomizationMode += begin;
            Application.DisplayingOptionDialog += tabs;
            // true raises BeginCustomizationMode and false raises EndCustomizationMode, giving
            // "begin" before "end" in the list.
            Application.OnCustomizationModeChange(true);
            Application.OnCustomizationModeChange(false);
            // addOptionsDlgTab raises DisplayingOptionDialog, and a null argument is accepted.
            Application.addOptionsDlgTab(null);
            Application.EndCustomizationMode -= end;
            Application.BeginCustomizationMode -= begin;
            Application.DisplayingOptionDialog -= tabs;
            tagMSG msg = new tagMSG { message = 0x0100 };
            // After the handlers are removed, a message with code 0x0100 gives 0 from
            // OnPreTranslateMessage.
            Assert.Equal(0, Application.OnPreTranslateMessage(&msg));
            Assert.Equal(new[] { "begin", "end", "options" }, heard);
        }

        static Form SelfClosing()
        {
            Form form = new Form { ShowInTaskbar = false };
            // Closing from Shown with DialogResult OK ends ShowModalDialog at once, so the test
            // never waits for input.
            form.Shown += (s, e) => { form.DialogResult = DialogResult.OK; form.Close(); };
            return form;
        }

        [Fact]
        public void DialogsOpenUnderTheirOwner()
        {
            using (Form owner = new Form { ShowInTaskbar = false })
            {
                owner.Show();
                // ShowModalDialog is called with an owner handle here and with an owner form
                // below; each returns the dialog's result.
                Assert.Equal(DialogResult.OK, Application.ShowModalDialog(owner.Handle, SelfClosing()));
                Assert.Equal(DialogResult.OK, Application.ShowModalDialog(owner, SelfClosing(), true));
                Form modeless = new Form { ShowInTaskbar = false };
                Application.ShowModelessDialog(owner.Handle, modeless);
                Assert.True(modeless.Visible);
                // Given only the owner's handle, the modeless form still gets the owning Form
                // object as its Owner.
                Assert.Same(owner, modeless.Owner);
                modeless.Close();
            }
            System.Windows.Vector scale = NordaRia.Windows.Window.GetDeviceIndependentScale(IntPtr.Zero);
            // Each dimension is multiplied by the scale and truncated. At a scale of 1.5, for
            // example, 100.7 gives 151 and 50.9 gives 76.
            Assert.Equal(new System.Drawing.Size((int)(100.7 * scale.X), (int)(50.9 * scale.Y)), Application.ToSystemDrawingSize(new System.Windows.Size(100.7, 50.9)));
        }

        [Fact]
        public void UpdateScreenAndSetFocusReachTheHost()
        {
            // The display counter is shared, so it is read first and only the rise by one is
            // checked.
            int updates = CadHost.DisplayUpdates;
            Application.UpdateScreen();
            NordaRia.Internal.Utils.SetFocusToDwgView();
            Assert.Equal(updates + 1, CadHost.DisplayUpdates);
            // SetFocusToDwgView must focus the view that CadHost returns as the drawing view and
            // mark it focused.
            Assert.True(CadHost.FocusedView == CadHost.gcedGetGcadDwgView() && CadHost.FocusedView->focused == 1);
        }

        [Fact]
        public void DocumentIteratorWalksTheOpenDocuments()
        {
            GcApDocument* doc = CadHost.OpenDocument();
            IEnumerator it = Application.DocumentManager.GetEnumerator();
            // Before the first MoveNext, Current throws.
            Assert.Throws<InvalidOperationException>(() => it.Current);
            List<Document> walked = new List<Document>();
            while (it.MoveNext())
                walked.Add((Document)it.Current);
            // Once past the end, MoveNext keeps returning false; Reset goes back before the first
            // document.
            Assert.False(it.MoveNext());
            it.Reset();
            Assert.True(it.MoveNext());
            ((IDisposable)it).Dispose();
            // The walk follows s_documents: its first entry comes first, and the document opened
            // here, the newest, comes last.
            Assert.Equal(CadHost.s_documents.Count, walked.Count);
            Assert.Same(Document.Create(doc), walked[walked.Count - 1]);
            Assert.Same(Document.Create((GcApDocument*)CadHost.s_documents[0]), walked[0]);
        }
    }
}
