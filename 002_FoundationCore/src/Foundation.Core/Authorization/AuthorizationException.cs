/*
 * Raised by AuthorizationContext.Check when a subject lacks a permission; serializable, with a
 * message-only constructor.
 */
using System;

namespace Foundation.Core.Authorization
{
    [Serializable]
    public class AuthorizationException : InvalidOperationException
    {
        #region Constructors

        public AuthorizationException(string message) : base(message)
        {
            
        }

        #endregion
    }
}
