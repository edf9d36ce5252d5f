/*
 * Carries a profile name as event data; the internal constructor stores it and ProfileName returns
 * it unchanged.
 */
using System;

namespace NordaRia.ApplicationServices
{
    public sealed class ProfileEventArgs : EventArgs
    {
        private string m_profileName;

        internal ProfileEventArgs(string profileName)
        {
            this.m_profileName = profileName;
        }

        public string ProfileName
        {
            get { return m_profileName; }
        }
    }
}
