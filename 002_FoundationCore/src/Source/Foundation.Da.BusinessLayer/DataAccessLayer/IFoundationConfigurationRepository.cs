/*
 * Contract for reading a FoundationConfiguration by id and saving one, with an optional flag
 * marking it as default.
 */
using Foundation.Core.BusinessLayer.DataStructures;

namespace Foundation.Core.DataAccessLayer
{
    public interface IFoundationConfigurationRepository
    {
        FoundationConfiguration GetConfiguration(int id);

        int SaveConfiguration(FoundationConfiguration item, bool defaultItem = false);
    }
}
