/*
 * Builds a SimpleInjector-backed IInjector, loading the given modules immediately.
 */
namespace Foundation.Core.Inject
{
    public static class InjectFactory
    {
        #region Methods
        
        public static IInjector CreateInjector(params IModule[] modules)
        {
            return new SimpleInjector(modules);
        }

        #endregion
    }
}
