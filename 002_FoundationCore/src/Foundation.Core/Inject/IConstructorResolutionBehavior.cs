using System;
using System.Linq;
using System.Reflection;
using SimpleInjector;
using SimpleInjector.Advanced;

namespace Foundation.Core.Inject
{
    public class LeastParametersConstructorResolutionBehavior : IConstructorResolutionBehavior
    {
        #region IConstructorResolutionBehavior Implementation

        public ConstructorInfo GetConstructor(Type serviceType, Type implementationType)
        {
            var constructors = implementationType.GetConstructors();
            if (constructors.Length == 0)
            {
                throw new ActivationException(string.Format("For the container to be able to create {0}, it should contain at least one public constructor.", implementationType));
            }            
            return constructors.OrderBy(x => x.GetParameters().Length).FirstOrDefault();            
        }

        #endregion
    }
}
