/*
 * Contract for loading a ConfigFile by id, saving one, and deleting without taking an id.
 */
using Foundation.Core.BusinessLayer.DataStructures;
namespace Foundation.Core.DataAccessLayer
{
    public interface IConfigFileRepository
    {
        ConfigFile GetConfigFile(int id);

        int SaveConfigFile(ConfigFile item);

        int DeleteConfigFile();
    }
}
