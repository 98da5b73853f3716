/*
 * Base for configuration loaders; ConfigurationBootstrap sets Settings before calling Load on each
 * subclass.
 */
using Foundation.Configuration;

namespace Foundation.Core
{
    public abstract class ConfigurationModule
    {
        #region Attributes

        public Settings Settings { get; set; }

        #endregion

        #region Methods        

        public abstract void Load();

        #endregion
    }
}
