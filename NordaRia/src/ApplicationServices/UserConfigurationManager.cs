namespace NordaRia.ApplicationServices
{
    public sealed class UserConfigurationManager
    {
        /// <summary>
        /// Instances come only from Create.
        /// </summary>
        private UserConfigurationManager()
        {
        }

        internal static UserConfigurationManager Create()
        {
            return new UserConfigurationManager();
        }
    }
}
