namespace Foundation.Core.DataAccessLayer
{
    using BusinessLayer.DataStructures;
    using DataLayer;

    /// <summary>
    /// Represents a storage class for the configuration file.
    /// </summary>
    public class ConfigFileRepository : IConfigFileRepository
    {
        /// <summary>
        /// Every call below is passed straight to this database object, which queues it as a
        /// database action.
        /// </summary>
        readonly FoundationDatabase _database;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigFileRepository"/> class.
        /// </summary>
        public ConfigFileRepository(FoundationDatabase database)
        {
            _database = database;
        }

        #region System.Configuration

        /// <summary>
        /// Gets the configuration file.
        /// </summary>
        /// <param name="id">This parameter is currently unused.</param>
        /// <returns></returns>
        public ConfigFile GetConfigFile(int id)
        {
            // The database returns its first config file row, or null when there is none. id does
            // not select a row.
            return _database.GetConfigFile(id);
        }

        /// <summary>
        /// Saves the configuration file.
        /// </summary>
        /// <param name="item">The configuration file.</param>
        /// <returns>The number of rows updated. This should always be 1.</returns>
        public int SaveConfigFile(ConfigFile item)
        {
            // Inserts when the table is empty and otherwise overwrites the single existing row.
            return _database.SaveConfigFile(item);
        }

        /// <summary>
        /// Deletes the configuration file
        /// </summary>
        public int DeleteConfigFile()
        {
            // Removes every config file row and returns how many were deleted.
            return _database.DeleteConfigFile();
        }

        #endregion

    }
}
