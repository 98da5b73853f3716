/*
 * Raised when dependency injection fails; the SimpleInjector wrapper passes the container's
 * ActivationException as the inner exception.
 */
using System;

namespace Foundation.Core.Inject
{
    [Serializable]
    public class InjectException : InvalidOperationException
    {
        #region Constructors

        public InjectException(string message)
            : base(message)
        {            
        }

        public InjectException(string message, Exception innerException)
            : base(message, innerException)
        {            
        }

        #endregion
    }
}
