namespace NordaRia.ApplicationServices
{
    public partial class NetAppInstance
    {
        internal void AddCommandClass(GcMgdCmdClass commandClass)
        {
            m_commandClasses.Add(commandClass);
        }

        /// <summary>
        /// Unregisters the assembly's commands and Lisp functions and lets the extension application
        /// clean up as its assembly's host releases it.
        /// </summary>
        private void ReleaseApplication()
        {
            foreach (GcMgdCmdClass commandClass in m_commandClasses)
            {
                commandClass.Dispose();
            }
            m_commandClasses.Clear();
            if (m_app != null)
            {
                m_app.Terminate();
            }
        }
    }
}
