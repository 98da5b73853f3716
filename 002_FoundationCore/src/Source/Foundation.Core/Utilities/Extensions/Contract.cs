/*
 * Throws the requested exception type when a condition is false. Requires always checks, and
 * Assert checks only in DEBUG builds.
 */
using System;
using System.Diagnostics;

namespace Foundation.Core.Utilities
{
    public static class Contract
    {
        #region Methods
        /// <summary>
        /// Conditional removes the calls, including evaluation of their arguments, from builds
        /// where DEBUG is not defined.
        /// </summary>
        [Conditional("DEBUG")]
        public static void Assert<TException>(bool condition, string message) where TException : Exception
        {
            Requires<TException>(condition, message);
        }

        public static void Requires<TException>(bool condition) where TException : Exception
        {
            Requires<TException>(condition, null);
        }

        public static void Requires<TException>(bool condition, string message) where TException : Exception
        {
            if (!condition)
            {
                // The one-argument overload passes a null message through to this point.
                var exception = ReflectionUtility.CreateObject<TException>(message);
                throw exception;
            }
        }
        #endregion
    }
}
