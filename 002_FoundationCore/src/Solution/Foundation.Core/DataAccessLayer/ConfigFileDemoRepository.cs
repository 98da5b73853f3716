namespace Foundation.Core.DataAccessLayer
{
    using BusinessLayer.DataStructures;

    /// <summary>
    /// Represents an in-memory storage class for the configuration file in demo mode.
    /// </summary>
    public class ConfigFileDemoRepository : IConfigFileRepository
    {
        /// <summary>
        /// The configuration file.
        /// </summary>
        private ConfigFile _configFile;

        /// <summary>
        /// The configuration file repository.
        /// </summary>
        private readonly IConfigFileRepository _configFileRepository;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigFileDemoRepository"/> class.
        /// </summary>
        /// <param name="configFileRepository">The configuration file repository.</param>
        public ConfigFileDemoRepository(IConfigFileRepository configFileRepository)
        {
            // The wrapped repository is only read, in GetConfigFile; saves and deletes here never
            // reach it and stay in memory.
            _configFileRepository = configFileRepository;
            // These flags start true in demo mode. Every other field keeps its type default until
            // a save replaces the whole object.
            _configFile = new ConfigFile
            {
                IntelliLookAvailable = true,
                SideLookAvailable = true,
                TinnitusDecoupled = true,
                VcDecoupled = true,
                OwnVoiceDetectionTraining = true
            };
        }

        /// <summary>
        /// Gets the configuration file.
        /// <para>Takes the ARC and CRC values from the real config file, if one exists</para>
        /// </summary>
        /// <returns></returns>
        public ConfigFile GetConfigFile(int id)
        {
            // The caller's id is not passed on; 0 is always requested.
            ConfigFile configFile = _configFileRepository.GetConfigFile(0);

            // With no real config file stored, the in-memory values are returned unchanged.
            if (configFile != null)
            {
                // Only these six ARC and CRC fields are copied. They overwrite the in-memory
                // values on every read, even after SaveConfigFile stored different ones.
                _configFile.ArcEnabled = configFile.ArcEnabled;
                _configFile.ArcPairingOverRfDisabled = configFile.ArcPairingOverRfDisabled;
                _configFile.CrcLeft = configFile.CrcLeft;
                _configFile.CrcRight = configFile.CrcRight;
                _configFile.StaticArcAddressLeft = configFile.StaticArcAddressLeft;
                _configFile.StaticArcAddressRight = configFile.StaticArcAddressRight;

            }

            // This is the stored instance itself, so a caller that modifies it changes the demo
            // state without saving.
            return _configFile;
        }

        /// <summary>
        /// Saves the configuration file.
        /// <para>The file is only kept in memory on the demo</para>
        /// </summary>
        /// <param name="item">The configuration file</param>
        /// <returns>
        /// This function returns 0
        /// </returns>
        /// 
        public int SaveConfigFile(ConfigFile item)
        {
           // The reference is kept, not a copy, so later changes the caller makes to item show up
           // in GetConfigFile.
           _configFile = item;
            return 0;
        }

        /// <summary>
        /// Deletes the configuration file by replacing it with an empty one.
        /// </summary>
        /// <returns>
        ///   This function returns 0.
        /// </returns>
        public int DeleteConfigFile()
        {
            _configFile = null;
            // Reads after a delete return defaults plus the real ARC/CRC fields, never null.
            _configFile = new ConfigFile();
            return 0;
        }

    }
}
