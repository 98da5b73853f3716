/*
 * Gets, saves and deletes a single ConfigFile; saving and deleting each return an int.
 */
using Foundation.Core.BusinessLayer.DataStructures;

namespace Foundation.Core.BusinessLayer.DBManager
{
    public interface IConfigFileManager
    {
        ConfigFile GetConfigFile();

        int SaveConfigFile(ConfigFile item);

        int DeleteConfigFile();
    }
}
