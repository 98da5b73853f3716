/*
 * Bootstrap module "Configuration" that runs after the "ExecutionContext" module. Start forces
 * Settings.Instance to load, then finds every ConfigurationModule subclass in the type sources. It
 * creates each one through Platform, hands it the shared settings and calls Load. The parameters
 * are not read.
 */
using System.Collections.Generic;
using Foundation.Bootstrap;
using Foundation.Configuration;

namespace Foundation.Core
{
    public class ConfigurationBootstrap : IBootstrapModule
    {
        #region Attributes

        public string Id
        {
            get { return "Configuration"; }
        }

        public string[] DependencyModules
        {
            get { return new[] { "ExecutionContext" }; }
        }

        #endregion

        #region Methods

        public void Start(IEnumerable<ITypeSource> typeSources, params object[] parameters)
        {            
            var settings = Settings.Instance; //force load
            var types = Platform.LoadTypesOf<ConfigurationModule>(typeSources);            
            foreach (var type in types)
            {
                var loader = Platform.Create<ConfigurationModule>(type);
                loader.Settings = settings;
                loader.Load();
            }
        }

        #endregion
    }
}
