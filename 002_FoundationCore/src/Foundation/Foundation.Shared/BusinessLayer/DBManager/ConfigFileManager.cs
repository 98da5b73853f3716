/*
 * Reads, saves and deletes the config file record, sending each call either to the demo repository
 * or to the regular repository depending on the application mode. The mode is read from the
 * configuration manager on every call, so changing AppMode redirects the very next call without
 * rebuilding this manager.
 */
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.DataStructures;
using Foundation.Core.DataAccessLayer;

namespace Foundation.Core.BusinessLayer.DBManager
{
    public class ConfigFileManager : IConfigFileManager
    {
        #region Constructor

        private readonly ConfigFileDemoRepository _configFileDemoRepository;
        private readonly IConfigFileRepository _configFileRepository;
        private readonly IFoundationConfigurationManager _configurationManager;

        public ConfigFileManager(IConfigFileRepository configFileRepository, IFoundationConfigurationManager configManager, ConfigFileDemoRepository configFileDemoRepository)
        {
            _configFileRepository = configFileRepository;
            _configurationManager = configManager;
            _configFileDemoRepository = configFileDemoRepository;
        }

        #endregion Constructor

        #region IConfigFileManager Members

        public ConfigFile GetConfigFile()
        {
            if (_configurationManager.AppMode == EnumAppMode.DemoMode)
            {
                // Both repositories are asked for record id 0, the only id this manager ever
                // requests.
                return _configFileDemoRepository.GetConfigFile(0);
            }
            return _configFileRepository.GetConfigFile(0);
        }

        /// <summary>
        /// The int result is handed back unchanged from whichever repository handled the save.
        /// </summary>
        public int SaveConfigFile(ConfigFile item)
        {
            if (_configurationManager.AppMode == EnumAppMode.DemoMode)
            {
                return _configFileDemoRepository.SaveConfigFile(item);
            }
            return _configFileRepository.SaveConfigFile(item);
        }

        public int DeleteConfigFile()
        {
            // No id is passed, so the chosen repository alone decides which records the delete
            // removes.
            if (_configurationManager.AppMode == EnumAppMode.DemoMode)
            {
                return _configFileDemoRepository.DeleteConfigFile();
            }
            return _configFileRepository.DeleteConfigFile();
        }

        #endregion IConfigFileManager Members
    }
}
