/*
 * Acts as a static entry point for application-wide services and events. The static constructor
 * builds the shared document collection, user configuration manager, publisher and document window
 * collection, and the read-only properties at the end return them. Each public event stores its
 * handlers in a private static delegate field. Adding a handler calls reactorAddRef with that
 * event's own power-of-two bit, and dropping the last handler calls reactorRelease with the same
 * bit. The internal On… and add…Tab methods wrap incoming data in event arguments and raise the
 * matching field with a new Application as sender. The other helpers show WinForms forms and WPF
 * windows under an owner, and convert sizes and points between pixels and device-independent
 * units.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace NordaRia.ApplicationServices
{
    public sealed partial class Application
    {
        /// <summary>
        /// Set by the static constructor and returned by DocumentManager; the three fields after it
        /// are filled and exposed the same way.
        /// </summary>
        private static DocumentCollection m_docman;
        private static DocumentWindowCollection m_docWinMan;
        private static UserConfigurationManager m_userConfigMan;
        private static NordaRia.Publishing.Publisher m_Publisher;
        /// <summary>
        /// Each m_p…Event field holds the combined handler list of one public event and is null
        /// while that event has no subscribers. The raise and fire methods test for null before
        /// invoking, so that null state is what "no subscribers" means throughout the class.
        /// </summary>
        private static SystemVariableChangedEventHandler m_pSystemVariableChangedEvent;
        private static SystemVariableChangingEventHandler m_pSystemVariableChangingEvent;
        private static EventHandler m_pQuitAbortedEvent;
        private static EventHandler m_pBeginQuitEvent;
        private static EventHandler m_pQuitWillStartEvent;
        private static PreTranslateMessageEventHandler m_pPreTranslateMessageEvent;
        private static BeginDoubleClickEventHandler m_pBeginDoubleClickEvent;
        private static EventHandler m_pBeginCustomizationModeEvent;
        private static EventHandler m_pEndCustomizationModeEvent;
        private static TabbedDialogEventHandler m_DisplayingCustomizeDialogEvent;
        private static TabbedDialogEventHandler m_pDisplayingOptionDialogEvent;
        private static TabbedDialogEventHandler m_pDisplayingDraftingSettingsDialogEvent;
        private static TabbedDialogEventHandler m_pDisplayingCustomizeDialogEvent;
        private static EventHandler m_pIdleEvent;
        private static EventHandler m_pEnterModalEvent;
        private static EventHandler m_pLeaveModalEvent;
        private unsafe static CApplicationReactorImpl* m_appReactor;
        private static bool m_winformsLoaded;
        private static bool m_wpfLoaded;
        private static bool m_bCustomizationMode;

        /// <summary>
        /// Runs once, before the first use of any static member, so the four shared objects already
        /// exist when a property or event accessor is first touched. If one of these constructors
        /// throws, the type initializer fails, and every later use of Application throws
        /// TypeInitializationException.
        /// </summary>
        static Application()
        {
            m_docman = new DocumentCollection();
            m_userConfigMan = UserConfigurationManager.Create();
            m_Publisher = new NordaRia.Publishing.Publisher();
            m_docWinMan = new DocumentWindowCollection();
        }
        /// <summary>
        /// Private, so only this class can create instances. In this code each instance is used
        /// only as the sender handed to event handlers.
        /// </summary>
        private Application() { }

        /// <summary>
        /// Copies the native message into a WPF MSG and passes it to the PreTranslateMessage
        /// handlers. The result is 1 whenever at least one handler is subscribed and 0 otherwise;
        /// it does not depend on anything the handlers do with the message. If a handler throws,
        /// the exception propagates out before any value is returned.
        /// </summary>
        unsafe private static int FirePreTranslateMessage(tagMSG* msg)
        {
            int processed = 0;
            if (null != m_pPreTranslateMessageEvent)
            {

                // The fields are copied one by one: the window handle and both message parameters
                // are wrapped as IntPtr, while the message id, point and time are copied as plain
                // numbers.
                System.Windows.Interop.MSG evt = new System.Windows.Interop.MSG();
                evt.hwnd = new System.IntPtr(msg->hwnd);
                evt.lParam = new System.IntPtr(msg->lP);
                evt.message = msg->message;
                evt.pt_x = msg->pt;
                evt.pt_y = msg->pt_y;
                evt.time = msg->time;
                evt.wParam = new System.IntPtr(msg->wP);
                // A new sender is built on every call, so handlers cannot tell two messages apart
                // by comparing sender references.
                Application app = new Application();
                m_pPreTranslateMessageEvent(app, new PreTranslateMessageEventArgs(evt));
                processed = 1;
            }
            return processed;
        }

        private static void FireCustomizationModeChangeEvent([MarshalAs(UnmanagedType.U1)] bool enterCustomizationMode)
        {
            // A true flag raises BeginCustomizationMode and a false flag raises
            // EndCustomizationMode. Callers must pass the value in the sense this mapping
            // expects.
            if (enterCustomizationMode)
            {
                // Each branch builds its own arguments and sender. Nothing is raised when the
                // chosen event has no subscribers.
                EventArgs evt = new EventArgs();
                Application app = new Application();

                if (null != m_pBeginCustomizationModeEvent)
                    m_pBeginCustomizationModeEvent(app, evt);
            }
            else
            {
                EventArgs evt = new EventArgs();
                Application app = new Application();

                if (null != m_pEndCustomizationModeEvent)
                    m_pEndCustomizationModeEvent(app, evt);
            }
        }


        internal unsafe static void addTabs(NordaRia.GdUiInterop.CGdUiTabExtensionManager* pTabMgr)
        {
        }

        /// <summary>
        /// Wraps the raw tab-manager pointer in TabbedDialogEventArgs and raises
        /// DisplayingDraftingSettingsDialog with it. The pointer is passed on as given, so it must
        /// stay valid while the handlers run inside this call.
        /// </summary>
        internal unsafe static void addDrawingSettingsDlgTab(NordaRia.GdUiInterop.CGdUiTabExtensionManager* pTabMgr)
        {
            TabbedDialogEventArgs evt = new TabbedDialogEventArgs(pTabMgr);
            Application app = new Application();

            if (null != m_pDisplayingDraftingSettingsDialogEvent)
                m_pDisplayingDraftingSettingsDialogEvent(app, evt);

        }

        /// <summary>
        /// Same steps as addDrawingSettingsDlgTab, but raises DisplayingCustomizeDialog.
        /// </summary>
        internal unsafe static void addCustomizeDlgTab(NordaRia.GdUiInterop.CGdUiTabExtensionManager* pTabMgr)
        {
            TabbedDialogEventArgs evt = new TabbedDialogEventArgs(pTabMgr);
            Application app = new Application();

            if (null != m_pDisplayingCustomizeDialogEvent)
                m_pDisplayingCustomizeDialogEvent(app, evt);
        }

        /// <summary>
        /// Same steps as addDrawingSettingsDlgTab, but raises DisplayingOptionDialog.
        /// </summary>
        internal unsafe static void addOptionsDlgTab(NordaRia.GdUiInterop.CGdUiTabExtensionManager* pTabMgr)
        {
            TabbedDialogEventArgs evt = new TabbedDialogEventArgs(pTabMgr);
            Application app = new Application();

            if (null != m_pDisplayingOptionDialogEvent)
                m_pDisplayingOptionDialogEvent(app, evt);

        }

        /// <summary>
        /// Raises Idle with empty EventArgs. The handlers run on the calling thread and finish
        /// before this method returns; with no subscribers nothing happens.
        /// </summary>
        internal static void OnIdle()
        {
            EventArgs evt = new EventArgs();
            Application app = new Application();

            if (null != m_pIdleEvent)
                m_pIdleEvent(app, evt);
        }

        internal static void OnModal([MarshalAs(UnmanagedType.U1)] bool enterModal)
        {
        }

        /// <summary>
        /// Passes the native message pointer straight through. FirePreTranslateMessage dereferences
        /// it only when a handler is subscribed, so the pointer must be valid at least in that
        /// case.
        /// </summary>
        internal static unsafe int OnPreTranslateMessage(tagMSG* msg)
        {
            return FirePreTranslateMessage(msg);
        }

        internal static void OnCustomizationModeChange([MarshalAs(UnmanagedType.U1)] bool enterCustomizationMode)
        {
            FireCustomizationModeChangeEvent(enterCustomizationMode);
        }

        internal static bool WpfLoaded
        {
            // The U1 marshaling attribute, used on the bool parameters and getters in this class,
            // sends the value as a single byte when it crosses into native code.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_wpfLoaded;
            }

        }

        internal static bool WinformsLoaded
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_winformsLoaded;}

        }
        public static void InvokeContextHelp(IntPtr window, int contextId)
        { 
        }

        public static void InvokeContextHelp(IntPtr window, int contextId, string helpPrefix)
        {

           throw new Runtime.Exception(NordaRia.Runtime.ErrorStatus.NotImplementedYet);
        }

        public static void InvokeContextHelp(IntPtr window, int contextId, string helpPrefix, System.Windows.Forms.HelpEventArgs hlpevent)
        {

           throw new Runtime.Exception(NordaRia.Runtime.ErrorStatus.NotImplementedYet);
        }

        public static string EvaluateDiesel(string dieselCmd)
        {
            return null;
        }

        /// <summary>
        /// Blocks until the form closes and returns its DialogResult. When the flag is true, the
        /// form's border style is switched to FixedDialog before it is shown; when false, the form
        /// keeps the style it already has.
        /// </summary>
        public static System.Windows.Forms.DialogResult ShowModalDialog(System.Windows.Forms.IWin32Window owner, System.Windows.Forms.Form formToShow, [MarshalAs(UnmanagedType.U1)] bool persistSizeAndPosition)
        {
            if (persistSizeAndPosition)
                formToShow.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;

            return formToShow.ShowDialog(owner);
        }

        /// <summary>
        /// Same as the overload above, but leaves the border style untouched.
        /// </summary>
        public static System.Windows.Forms.DialogResult ShowModalDialog(System.Windows.Forms.IWin32Window owner, System.Windows.Forms.Form formToShow)
        {
            return formToShow.ShowDialog(owner);
        }

        /// <summary>
        /// No owner is passed, so WinForms chooses one itself, normally the currently active
        /// window.
        /// </summary>
        public static System.Windows.Forms.DialogResult ShowModalDialog(System.Windows.Forms.Form formToShow)
        {
            return formToShow.ShowDialog();
        }

        /// <summary>
        /// Wraps the raw owner handle in a NordaRia.Windows.Window so it can be passed where
        /// WinForms expects an owner. The handle is passed on unchanged, including IntPtr.Zero.
        /// </summary>
        public unsafe static System.Windows.Forms.DialogResult ShowModalDialog(System.IntPtr owner, System.Windows.Forms.Form formToShow, [MarshalAs(UnmanagedType.U1)] bool persistSizeAndPosition)
        {
            NordaRia.Windows.Window wdow = new NordaRia.Windows.Window((HWND__*)owner.ToPointer(), false);
            if (persistSizeAndPosition)
                formToShow.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;

            return formToShow.ShowDialog(wdow);
        }

        /// <summary>
        /// Same handle wrapping as the overload above, without the border-style step.
        /// </summary>
        public unsafe static System.Windows.Forms.DialogResult ShowModalDialog(IntPtr owner, System.Windows.Forms.Form formToShow)
        {
            NordaRia.Windows.Window wdow = new NordaRia.Windows.Window((HWND__*)((void*)owner), false);
            return formToShow.ShowDialog(wdow);
        }

        /// <summary>
        /// WindowInteropHelper lets a WPF window take a Win32 handle as its owner. Setting it
        /// before ShowDialog makes the window owned from its first display. When the flag is true,
        /// WindowStyle becomes SingleBorderWindow. The call blocks until the window closes and
        /// returns its DialogResult.
        /// </summary>
        public static System.Nullable<bool> ShowModalWindow(IntPtr owner, System.Windows.Window formToShow, [MarshalAs(UnmanagedType.U1)] bool persistSizeAndPosition)
        {
            new System.Windows.Interop.WindowInteropHelper(formToShow).Owner = (owner);
            if (persistSizeAndPosition)
                formToShow.WindowStyle = System.Windows.WindowStyle.SingleBorderWindow;
            
            return formToShow.ShowDialog();
        }

        /// <summary>
        /// The owner here is itself a WPF window, so it is assigned through the Owner property
        /// rather than through WindowInteropHelper.
        /// </summary>
        public static System.Nullable<bool> ShowModalWindow(System.Windows.Window owner, System.Windows.Window formToShow, [MarshalAs(UnmanagedType.U1)] bool persistSizeAndPosition)
        {
            formToShow.Owner = owner;
            if (persistSizeAndPosition)
                formToShow.WindowStyle = System.Windows.WindowStyle.SingleBorderWindow;

            return formToShow.ShowDialog();
        }

        /// <summary>
        /// Same as the handle-owner overload above, without the style step.
        /// </summary>
        public static System.Nullable<bool> ShowModalWindow(IntPtr owner, System.Windows.Window formToShow)
        {
            new System.Windows.Interop.WindowInteropHelper(formToShow).Owner = (owner);

            return formToShow.ShowDialog();
        }

        public static System.Nullable<bool> ShowModalWindow(System.Windows.Window owner, System.Windows.Window formToShow)
        {
            formToShow.Owner = owner;
        
            return formToShow.ShowDialog();
        }

        /// <summary>
        /// No owner is set, so the window is shown with whatever Owner it already has.
        /// </summary>
        public static System.Nullable<bool> ShowModalWindow(System.Windows.Window formToShow)
        {
           
            return formToShow.ShowDialog();
        }
        /// <summary>
        /// Returns as soon as the form is shown. The form stays open after this call, and no result
        /// comes back. When the flag is true, the border is set to FixedDialog first.
        /// </summary>
        public static void ShowModelessDialog(System.Windows.Forms.IWin32Window owner, System.Windows.Forms.Form formToShow, [MarshalAs(UnmanagedType.U1)] bool persistSizeAndPosition)
        {
             if(persistSizeAndPosition)
                 formToShow.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;

             formToShow.Show(owner);
        }

        /// <summary>
        /// Shows the owned form without changing its border style.
        /// </summary>
        public static void ShowModelessDialog(System.Windows.Forms.IWin32Window owner,System. Windows.Forms.Form formToShow)
        {
            formToShow.Show(owner);
        }

        /// <summary>
        /// Shows the form modelessly with no owner.
        /// </summary>
        public static void ShowModelessDialog(System.Windows.Forms.Form formToShow)
        {
            formToShow.Show();
        }

        /// <summary>
        /// Uses the same handle wrapping as the IntPtr ShowModalDialog overloads, then shows the
        /// form without waiting for it to close.
        /// </summary>
        public unsafe static void ShowModelessDialog(System.IntPtr owner, System.Windows.Forms.Form formToShow, [MarshalAs(UnmanagedType.U1)] bool persistSizeAndPosition)
        {
            NordaRia.Windows.Window wndo = new NordaRia.Windows.Window((HWND__*)owner.ToPointer(), false);
            if (persistSizeAndPosition)
                formToShow.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;

            formToShow.Show(wndo);
        }

        public unsafe static void ShowModelessDialog(System.IntPtr owner, System.Windows.Forms.Form formToShow)
        {
            NordaRia.Windows.Window wndo = new NordaRia.Windows.Window((HWND__*)owner.ToPointer(), false);
            formToShow.Show(wndo);
        }

        /// <summary>
        /// Sets the Win32 owner before calling Show, applies SingleBorderWindow when the flag is
        /// true, and returns without waiting for the window to close.
        /// </summary>
        public static void ShowModelessWindow(System.IntPtr owner, System.Windows.Window formToShow, [MarshalAs(UnmanagedType.U1)] bool persistSizeAndPosition)
        {
            System.Windows.Interop.WindowInteropHelper h = new System.Windows.Interop.WindowInteropHelper(formToShow);

            h.Owner = owner;

            if (persistSizeAndPosition)
                formToShow.WindowStyle = System.Windows.WindowStyle.SingleBorderWindow;

            formToShow.Show();
        }

        /// <summary>
        /// Assigns a WPF owner directly, then shows the window without blocking.
        /// </summary>
        public static void ShowModelessWindow(System.Windows.Window owner, System.Windows.Window formToShow, [MarshalAs(UnmanagedType.U1)] bool persistSizeAndPosition)
        {
            formToShow.Owner = owner;

            if (persistSizeAndPosition)
                formToShow.WindowStyle = System.Windows.WindowStyle.SingleBorderWindow;

            formToShow.Show();
        }

        public static void ShowModelessWindow(System.IntPtr owner, System.Windows.Window formToShow)
        {
            System.Windows.Interop.WindowInteropHelper h = new System.Windows.Interop.WindowInteropHelper(formToShow);

            h.Owner = owner;
         
            formToShow.Show();
        }

        public static void ShowModelessWindow(System.Windows.Window owner, System.Windows.Window formToShow)
        {
            formToShow.Owner = owner;
            formToShow.Show();
        }

        public static void ShowModelessWindow(System.Windows.Window formToShow)
        {
            formToShow.Show();
        }

        /// <summary>
        /// Hands the redraw to gcedUpdateDisplay. Nothing is returned or checked here.
        /// </summary>
        public static void UpdateScreen()
        {
            NordaRia.EditorInput.Module1.gcedUpdateDisplay();
        }

        /// <summary>
        /// Converts pixels to device-independent units by dividing each side by the scale that
        /// GetDeviceIndependentScale returns for IntPtr.Zero. Example: 150 by 90 pixels at a scale
        /// of 1.5 gives 100 by 60. System.Windows.Size rejects negative sides with an
        /// ArgumentException, so a negative width or height in the input makes this throw.
        /// </summary>
        public static System.Windows.Size ToSystemWindowsSize(System.Drawing.Size point)
        {
            System.Windows.Size size;
            System.Windows.Vector devScale = Windows.Window.GetDeviceIndependentScale(IntPtr.Zero);

            double width = (point).Width;
            double height = (point).Height;

            System.Windows.Point p = new System.Windows.Point(width / devScale.X, height / devScale.Y);
            System.Windows.Point px = p;

            size = new System.Windows.Size(px.X, px.Y);
            return size;

        }

        /// <summary>
        /// The reverse of ToSystemWindowsSize. Each value is scaled, then truncated to an int.
        /// Example: a width of 100.7 at a scale of 1.5 becomes 151.
        /// </summary>
        public static System.Drawing.Size ToSystemDrawingSize(System.Windows.Size point)
        {
           System.Drawing.Size size ;
            System.Windows.Vector devScale = Windows.Window.GetDeviceIndependentScale(IntPtr.Zero);
            System.Windows.Point p = new System.Windows.Point(point.Width, point.Height);

            // Scaling before truncating keeps the fraction, so 0.9 at a scale of 2 becomes 1.
            double x = p.X;
            int width = (int)(devScale.X * x);
            double y = p.Y;
            // A product outside the int range, such as one from the infinite sides of Size.Empty,
            // gives an unspecified int in an unchecked context and an OverflowException in a
            // checked one.
            int height = (int)(devScale.Y * y);

            size = new System.Drawing.Size(width, height);
            return size;
        }

        /// <summary>
        /// Divides each pixel coordinate by the same scale; negative coordinates are allowed and
        /// keep their sign. Example: (300, -45) at a scale of 1.5 gives (200, -30).
        /// </summary>
        public static System.Windows.Point ToSystemWindowsPoint(System.Drawing.Point point)
        {
           System.Windows.Point pnt;


            System.Windows.Vector devScale = Windows.Window.GetDeviceIndependentScale(IntPtr.Zero);
            double x = (point).X;
            double y = (point).Y;

            pnt = new System.Windows.Point(x / devScale.X, y / devScale.Y);
            return pnt;

        }
        /// <summary>
        /// Same scale and truncate steps as ToSystemDrawingSize. Negative values truncate
        /// toward zero.
        /// </summary>
        public static System.Drawing.Point ToSystemDrawingPoint(System.Windows.Point point)
        {
            System.Drawing.Point pt;
            System.Windows.Vector devScale = Windows.Window.GetDeviceIndependentScale(IntPtr.Zero);


            double x = point.X;
            // Example: x = -2.4 at a scale of 1.5 gives -3.6, which becomes -3 rather than -4.
            int width = (int)(devScale.X * x);
            double y = (point.Y);
            int height = (int)(devScale.Y * y);

            pt = new System.Drawing.Point(width, height);
            return pt;
        }
        #region Public Events
        /// <summary>
        /// Bit 16384. Every add calls reactorAddRef, even when the handler is null or already
        /// subscribed, because Delegate.Combine with a null value just returns the current list.
        /// Remove calls reactorRelease only once the list becomes null, and Delegate.Remove on an
        /// empty list also returns null, so removing from an event with no handlers still reaches
        /// reactorRelease. The events below follow the same pattern, each with its own bit.
        /// </summary>
        public static event EventHandler LeaveModal
        {
            add
            {
                m_pLeaveModalEvent = (EventHandler)Delegate.Combine(m_pLeaveModalEvent, value);
                reactorAddRef(16384);
            }
            remove
            {
                m_pLeaveModalEvent = (EventHandler)Delegate.Remove(m_pLeaveModalEvent, value);
                // Delegate.Remove takes out only the last occurrence of the handler, so a handler
                // added twice must be removed twice before the list is null.
                if (null == m_pLeaveModalEvent)
                    reactorRelease(16384);
            }
        }
        /// <summary>
        /// A public raise method: any caller can invoke the current handlers with a sender and
        /// arguments of its own choosing. With no subscribers it does nothing. The SpecialName
        /// attribute marks it with the raise_ naming used for an event's raise method.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public static void raise_LeaveModal(Object sender, EventArgs value)
        {
            if (null != m_pLeaveModalEvent)
            {
                m_pLeaveModalEvent(sender, value);
            }
        }

        /// <summary>
        /// Bit 8192.
        /// </summary>
        public static event EventHandler EnterModal
        {
            add
            {
                m_pEnterModalEvent = (EventHandler)Delegate.Combine(m_pEnterModalEvent, value);
                reactorAddRef(8192);
            }
            remove
            {
                m_pEnterModalEvent = (EventHandler)Delegate.Remove(m_pEnterModalEvent, value);
                if (null == m_pEnterModalEvent)
                    reactorRelease(8192);
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        public static void raise_EnterModal(Object sender, EventArgs value)
        {
            if (null != m_pEnterModalEvent)
            {
                m_pEnterModalEvent(sender, value);
            }
        }
        /// <summary>
        /// Bit 32768, the highest bit used here. Unlike the other events, it has no raise_ method;
        /// FirePreTranslateMessage raises it and uses the presence of a handler to choose its
        /// return value.
        /// </summary>
        public static event PreTranslateMessageEventHandler PreTranslateMessage
        {
            add
            {
                m_pPreTranslateMessageEvent = (PreTranslateMessageEventHandler)Delegate.Combine(m_pPreTranslateMessageEvent, value);
                reactorAddRef(32768);
            }
            remove
            {
                m_pPreTranslateMessageEvent = (PreTranslateMessageEventHandler)Delegate.Remove(m_pPreTranslateMessageEvent, value);
                if (null == m_pPreTranslateMessageEvent)
                    reactorRelease(32768);
            }

        }

        /// <summary>
        /// Bit 4096; raised by OnIdle with a fresh sender.
        /// </summary>
        public static event EventHandler Idle
        {
            add
            {
                m_pIdleEvent = (EventHandler)Delegate.Combine(m_pIdleEvent, value);
                reactorAddRef(4096);
            }
            remove
            {
                m_pIdleEvent = (EventHandler)Delegate.Remove(m_pIdleEvent, value);
                if (null == m_pIdleEvent)
                    reactorRelease(4096);
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        public static void raise_Idle(Object sender, EventArgs value)
        {
            if (null != m_pIdleEvent)
            {
                m_pIdleEvent(sender, value);
            }
        }

        /// <summary>
        /// Bit 2048; raised by addCustomizeDlgTab.
        /// </summary>
        public static event TabbedDialogEventHandler DisplayingCustomizeDialog
        {
            add
            {
               m_pDisplayingCustomizeDialogEvent =
                    (TabbedDialogEventHandler)Delegate.Combine(m_pDisplayingCustomizeDialogEvent, value);
                reactorAddRef(2048);
            }
            remove
            {
                m_pDisplayingCustomizeDialogEvent =
                    (TabbedDialogEventHandler)Delegate.Remove(m_pDisplayingCustomizeDialogEvent, value);
                if (null == m_pDisplayingCustomizeDialogEvent)
                    reactorRelease(2048);
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        public static void raise_DisplayingCustomizeDialog(Object sender, TabbedDialogEventArgs value)
        {
            if (null != m_pDisplayingCustomizeDialogEvent)
            {
                m_pDisplayingCustomizeDialogEvent(sender, value);
            }
        }

        /// <summary>
        /// Bit 1024; raised by addDrawingSettingsDlgTab.
        /// </summary>
        public static event TabbedDialogEventHandler DisplayingDraftingSettingsDialog
        {
            add
            {
               m_pDisplayingDraftingSettingsDialogEvent =
                    (TabbedDialogEventHandler)Delegate.Combine(m_pDisplayingDraftingSettingsDialogEvent, value);
                reactorAddRef(1024);
            }
            remove
            {
               m_pDisplayingDraftingSettingsDialogEvent =
                    (TabbedDialogEventHandler)Delegate.Remove(m_pDisplayingDraftingSettingsDialogEvent, value);
                if (null == m_pDisplayingDraftingSettingsDialogEvent)
                    reactorRelease(1024);
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        public static void raise_DisplayingDraftingSettingsDialog(Object sender, TabbedDialogEventArgs value)
        {
            if (null != m_pDisplayingDraftingSettingsDialogEvent)
            {
                m_pDisplayingDraftingSettingsDialogEvent(sender, value);
            }
        }

        /// <summary>
        /// Bit 512; raised by addOptionsDlgTab.
        /// </summary>
        public static event TabbedDialogEventHandler DisplayingOptionDialog
        {
            add
            {
                m_pDisplayingOptionDialogEvent =
                    (TabbedDialogEventHandler)Delegate.Combine(m_pDisplayingOptionDialogEvent, value);
                reactorAddRef(512);
            }
            remove
            {
                m_pDisplayingOptionDialogEvent =
                    (TabbedDialogEventHandler)Delegate.Remove(m_pDisplayingOptionDialogEvent, value);
                if (null == m_pDisplayingOptionDialogEvent)
                    reactorRelease(512);
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        public static void raise_DisplayingOptionDialog(Object sender, TabbedDialogEventArgs value)
        {
            if (null != m_pDisplayingOptionDialogEvent)
            {
                m_pDisplayingOptionDialogEvent(sender, value);
            }
        }

        /// <summary>
        /// Bit 256. OnCustomizationModeChange raises this event when it is passed false.
        /// </summary>
        public static event EventHandler EndCustomizationMode
        {
            add
            {
                m_pEndCustomizationModeEvent = (EventHandler)Delegate.Combine(m_pEndCustomizationModeEvent, value);
                reactorAddRef(256);
            }
            remove
            {
                m_pEndCustomizationModeEvent = (EventHandler)Delegate.Remove(m_pEndCustomizationModeEvent, value);
                if (null == m_pEndCustomizationModeEvent)
                    reactorRelease(256);
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        public static void raise_EndCustomizationMode(Object sender, EventArgs value)
        {
            if (null != m_pEndCustomizationModeEvent)
            {
                m_pEndCustomizationModeEvent(sender, value);
            }
        }

        /// <summary>
        /// Bit 128. OnCustomizationModeChange raises this event when it is passed true.
        /// </summary>
        public static event EventHandler BeginCustomizationMode
        {
            add
            {
                m_pBeginCustomizationModeEvent = (EventHandler)Delegate.Combine(m_pBeginCustomizationModeEvent, value);
                reactorAddRef(128);
            }
            remove
            {
                m_pBeginCustomizationModeEvent = (EventHandler)Delegate.Remove(m_pBeginCustomizationModeEvent, value);
                if (null == m_pBeginCustomizationModeEvent)
                    reactorRelease(128);

            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        public static void raise_BeginCustomizationMode(Object sender, EventArgs value)
        {
            if (null != m_pBeginCustomizationModeEvent)
            {
                m_pBeginCustomizationModeEvent(sender, value);
            }
        }

        /// <summary>
        /// Bit 64.
        /// </summary>
        public static event BeginDoubleClickEventHandler BeginDoubleClick
        {
            add
            {
                m_pBeginDoubleClickEvent = (BeginDoubleClickEventHandler)Delegate.Combine(m_pBeginDoubleClickEvent, value);
                reactorAddRef(64);
            }
            remove
            {
                m_pBeginDoubleClickEvent = (BeginDoubleClickEventHandler)Delegate.Remove(m_pBeginDoubleClickEvent, value);
                if (null == m_pBeginDoubleClickEvent)
                    reactorRelease(64);
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        public static void raise_BeginDoubleClick(Object sender, BeginDoubleClickEventArgs value)
        {
            if (null != m_pBeginDoubleClickEvent)
            {
                m_pBeginDoubleClickEvent(sender, value);
            }
        }

        /// <summary>
        /// Bit 32.
        /// </summary>
        public static event SystemVariableChangedEventHandler SystemVariableChanged
        {
            add
            {
                m_pSystemVariableChangedEvent = (SystemVariableChangedEventHandler)Delegate.Combine(m_pSystemVariableChangedEvent, value);
                reactorAddRef(32);
            }
            remove
            {
                m_pSystemVariableChangedEvent = (SystemVariableChangedEventHandler)Delegate.Remove(m_pSystemVariableChangedEvent, value);
                if (null == m_pSystemVariableChangedEvent)
                    reactorRelease(32);
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        public static void raise_SystemVariableChanged(Object sender, SystemVariableChangedEventArgs value)
        {
            if (null != m_pSystemVariableChangedEvent)
            {
                m_pSystemVariableChangedEvent(sender, value);
            }
        }

        /// <summary>
        /// Bit 16.
        /// </summary>
        public static event SystemVariableChangingEventHandler SystemVariableChanging
        {
            add
            {
                m_pSystemVariableChangingEvent = (SystemVariableChangingEventHandler)Delegate.Combine(m_pSystemVariableChangingEvent, value);
                reactorAddRef(16);
            }
            remove
            {
                m_pSystemVariableChangingEvent = (SystemVariableChangingEventHandler)Delegate.Remove(m_pSystemVariableChangingEvent, value);
                if (null == m_pSystemVariableChangingEvent)
                    reactorRelease(16);
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        public static void raise_SystemVariableChanging(Object sender, SystemVariableChangingEventArgs value)
        {
            if (null != m_pSystemVariableChangingEvent)
            {
                m_pSystemVariableChangingEvent(sender, value);
            }
        }

        /// <summary>
        /// Bit 8.
        /// </summary>
        public static event EventHandler QuitWillStart
        {
            add
            {
                m_pQuitWillStartEvent = (EventHandler)Delegate.Combine(m_pQuitWillStartEvent, value);
                reactorAddRef(8);
            }
            remove
            {
                m_pQuitWillStartEvent = (EventHandler)Delegate.Remove(m_pQuitWillStartEvent, value);
                if (null == m_pQuitWillStartEvent)
                    reactorRelease(8);
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        public static void raise_QuitWillStart(Object sender, EventArgs value)
        {
            if (null != m_pQuitWillStartEvent)
            {
                m_pQuitWillStartEvent(sender, value);
            }
        }

        /// <summary>
        /// Bit 4.
        /// </summary>
        public static event EventHandler QuitAborted
        {
            add
            {
                m_pQuitAbortedEvent = (EventHandler)Delegate.Combine(m_pQuitAbortedEvent, value);
                reactorAddRef(4);
            }
            remove
            {
                m_pQuitAbortedEvent = (EventHandler)Delegate.Remove(m_pQuitAbortedEvent, value);
                if (null == m_pQuitAbortedEvent)
                    reactorRelease(4);
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        public static void raise_QuitAborted(Object sender, EventArgs value)
        {
            if (null != m_pQuitAbortedEvent)
            {
                m_pQuitAbortedEvent(sender, value);
            }
        }

        /// <summary>
        /// Bit 2, the lowest bit used by any event here. The bits double from this one up to 32768
        /// for PreTranslateMessage, so no two events share a bit.
        /// </summary>
        public static event EventHandler BeginQuit
        {
            add
            {
                m_pBeginQuitEvent = (EventHandler)Delegate.Combine(m_pBeginQuitEvent, value);
                reactorAddRef(2);
            }
            remove
            {
                m_pBeginQuitEvent = (EventHandler)Delegate.Remove(m_pBeginQuitEvent, value);
                if (null == m_pBeginQuitEvent)
                    reactorRelease(2);
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        public static void raise_BeginQuit(Object sender, EventArgs value)
        {
            if (null != m_pBeginQuitEvent)
            {
                m_pBeginQuitEvent(sender, value);
            }
        }
        #endregion

       #region Public Properities
        /// <summary>
        /// Returns the publisher built by the static constructor, so repeated reads give the same
        /// object.
        /// </summary>
        public static NordaRia.Publishing.Publisher Publisher
        {
            get { return m_Publisher; }
        }

        /// <summary>
        /// Returns the manager from UserConfigurationManager.Create in the static constructor.
        /// </summary>
        public static UserConfigurationManager UserConfigurationManager
        {
            get { return m_userConfigMan; }
        }

        public static bool IsInCustomizationMode
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                throw new Runtime.Exception(NordaRia.Runtime.ErrorStatus.NotImplementedYet);
               
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                throw new Runtime.Exception(NordaRia.Runtime.ErrorStatus.NotImplementedYet);
               
            }
        }

        public static bool DisplayTextScreen
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                throw new Runtime.Exception(NordaRia.Runtime.ErrorStatus.NotImplementedYet);
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                throw new Runtime.Exception(NordaRia.Runtime.ErrorStatus.NotImplementedYet);
            }
        }

        public static Windows.Window NonInPlaceMainWindow
        {
            get { throw new Runtime.Exception(NordaRia.Runtime.ErrorStatus.NotImplementedYet); }
        }

        /// <summary>
        /// Returns the window collection built last in the static constructor.
        /// </summary>
        public static DocumentWindowCollection DocumentWindowCollection
        {
            get { return m_docWinMan; }
        }

        /// <summary>
        /// Returns the document collection built first in the static constructor.
        /// </summary>
        public static DocumentCollection DocumentManager
        {
            get { return m_docman; }
        }
#endregion
    }


}
