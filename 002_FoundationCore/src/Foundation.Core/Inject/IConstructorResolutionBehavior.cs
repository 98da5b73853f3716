/*
 * Constructor rule for the SimpleInjector container that picks the public constructor with the
 * fewest parameters. Example: with () and (a, b) it returns (). With no public constructors it
 * sets errorMessage and returns null. Ties go to whichever constructor GetConstructors lists
 * first.
 */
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

        public ConstructorInfo TryGetConstructor(Type implementationType, out string errorMessage)
        {
            var constructors = implementationType.GetConstructors();
            errorMessage = null;
            if (constructors.Length == 0)
            {
                errorMessage = string.Format("For the container to be able to create {0}, it should contain at least one public constructor.", implementationType);
            }            
            return constructors.OrderBy(x => x.GetParameters().Length).FirstOrDefault();            
        }

        #endregion
    }
}
