namespace NordaRia.ApplicationServices
{
    public partial class NetAppInstance
    {
        /// <summary>
        /// Lets the extension application clean up as its assembly's host releases it.
        /// </summary>
        private void ReleaseApplication()
        {
            m_app.Terminate();
        }
    }
}
