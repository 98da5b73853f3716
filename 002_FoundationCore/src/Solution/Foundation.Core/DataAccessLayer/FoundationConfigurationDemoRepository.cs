namespace Foundation.Core.DataAccessLayer
{
    using Foundation.Core.BusinessLayer.DataStructures;

    /// <summary>
    /// This class keeps the configuration in memory in demo mode
    /// </summary>
    public class FoundationConfigurationDemoRepository : IFoundationConfigurationRepository
    {
        /// <summary>
        /// Null until the first save, so GetConfiguration returns null before then.
        /// </summary>
        private FoundationConfiguration _configuration;

        /// <summary>
        /// Gets the user configuration.
        /// </summary>
        /// <param name="id">The configuration identifier.</param>
        /// <returns></returns>
        public FoundationConfiguration GetConfiguration(int id)
        {
            return _configuration;
        }

        /// <summary>
        /// Saves the configuration.
        /// </summary>
        /// <param name="item">The configuration.</param>
        /// <param name="defaultItem"></param>
        /// <returns>This function returns 0.</returns>
        public int SaveConfiguration(FoundationConfiguration item, bool defaultItem = false)
        {
            // defaultItem is ignored here, so a default save replaces an existing configuration.
            // The database version keeps the existing row in that case.
            _configuration = item;
            return 0;
        }

    }
}
