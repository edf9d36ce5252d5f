using System;

namespace NordaRia.ApplicationServices
{
    public sealed partial class Application
    {
        /// <summary>
        /// Asks the host to report the event of this bit, registering the application reactor on
        /// first use.
        /// </summary>
        private static unsafe void reactorAddRef(int eventBit)
        {
            if (m_appReactor == null)
                m_appReactor = newApplicationReactor();
            reactorAddEvent(m_appReactor, eventBit);
        }

        private static unsafe void reactorRelease(int eventBit)
        {
            if (m_appReactor != null)
                reactorRemoveEvent(m_appReactor, eventBit);
        }
    }
}
