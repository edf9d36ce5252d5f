using System;

namespace NordaRia.Windows
{
    public class ContextMenuExtension
    {
        /// <summary>
        /// Raised when the host is about to show the menu (Module1.OnContextMenuPopup).
        /// </summary>
        public event EventHandler Popup;

        internal void FirePopup(EventArgs e)
        {
            Popup?.Invoke(this, e);
        }
    }
}
