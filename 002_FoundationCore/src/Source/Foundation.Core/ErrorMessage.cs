/*
 * An error message, built on MessageBase, that can also carry the exception that caused it.
 */
using System;
using Foundation.Core.Utilities;

namespace Foundation.Core
{
    public class ErrorMessage : MessageBase
    {
        public Exception Exception { get; private set; }

        public ErrorMessage(string title, string message) : base(title, message)
        {
            
        }

        public ErrorMessage(string title, string message, Exception exception) : base(title, message)
        {
            // Only this overload sets Exception, and it rejects null. The two-argument overload
            // leaves Exception null.
            Contract.Requires<ArgumentNullException>(exception != null, "A exceção que originou a mensagem de erro não pode estar vazia.");

            Exception = exception;
        }
    }
}
