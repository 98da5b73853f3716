namespace Foundation.Core.DataAccessLayer
{
    using Foundation.Core.BusinessLayer.DataStructures;
    using DataLayer;

    /// <summary>
    /// Represents a storage class for the user configuration.
    /// </summary>
    public class FoundationConfigurationRepository : IFoundationConfigurationRepository
    {
        readonly FoundationDatabase _database;
        public FoundationConfigurationRepository(FoundationDatabase database)
        {
            _database = database;
        }
      
 
        #region System.Configuration

        /// <summary>
        /// Gets the user configuration.
        /// </summary>
        /// <param name="id">This parameter is currently unused.</param>
        /// <returns></returns>
        public FoundationConfiguration GetConfiguration(int id)
        {
            // The database returns its first configuration row, or null when the table is empty.
            // id is not used to pick a row.
            return _database.GetConfiguration(id);
        }

        /// <summary>
        /// Saves the user configuration.
        /// </summary>
        /// <param name="item">The configuration.</param>
        /// <param name="defaultItem"></param>
        /// <returns>The number of rows updated. This should always be 1 unless defaultItem is true and the record was already saved.</returns>
        public int SaveConfiguration(FoundationConfiguration item, bool defaultItem = false)
        {
            // Both branches pass defaultItem through unchanged. With true, an existing row is left
            // as it is and 0 comes back.
            if (!defaultItem)
            {
                return _database.SaveConfiguration(item, false);
            }

            return _database.SaveConfiguration(item, true);
        }

        #endregion

    }
}
