/*
 * A binding failure that carries only a message. Handlers for InvalidOperationException also catch
 * it.
 */
using System;
using Foundation.Core.Utilities;

namespace Foundation.Core.Inject
{
    [Serializable]
    public class BindingException : InvalidOperationException
    {
        public BindingException(string message) : base(message)
        {

        }
    }
}
