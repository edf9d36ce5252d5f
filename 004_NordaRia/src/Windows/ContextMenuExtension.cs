using System;

namespace NordaRia.Windows
{
    public class ContextMenuExtension
    {
        internal void FirePopup(EventArgs e)
        {
            throw new NotImplementedException();
        }
    }
}
