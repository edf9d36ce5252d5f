using System;
using System.Drawing;

namespace NordaRia.Windows
{
    public sealed class StatusBarMouseDownEventArgs : EventArgs { }
    public sealed class TrayItemBubbleWindowClosedEventArgs : EventArgs { }

    public class PaletteSet
    {
    }

    public class MenuItem
    {
    }

    /// <summary>
    /// A host window, usable as the owner of WinForms dialogs.
    /// </summary>
    public class Window : System.Windows.Forms.IWin32Window
    {
        private readonly IntPtr m_hwnd;
        private readonly bool m_autoDelete;

        internal unsafe Window(HWND__* hwnd, bool autoDelete)
        {
            m_hwnd = new IntPtr(hwnd);
            m_autoDelete = autoDelete;
        }

        public IntPtr Handle
        {
            get { return m_hwnd; }
        }

        /// <summary>
        /// Device pixels per device-independent unit (dpi / 96) for the window, or the screen for a
        /// zero handle; 1 when there is no display to ask.
        /// </summary>
        public static System.Windows.Vector GetDeviceIndependentScale(IntPtr hwnd)
        {
            try
            {
                using (Graphics graphics = Graphics.FromHwnd(hwnd))
                {
                    return new System.Windows.Vector(graphics.DpiX / 96.0, graphics.DpiY / 96.0);
                }
            }
            catch (NotSupportedException)
            {
                return new System.Windows.Vector(1.0, 1.0);
            }
        }
    }
}
