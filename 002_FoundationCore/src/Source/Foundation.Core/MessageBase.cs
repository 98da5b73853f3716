/*
 * A title and text pair, read-only after construction, shared by the error, warning and
 * information messages. Both parts are checked when it is built.
 */
using System;
using Foundation.Core.Utilities;

namespace Foundation.Core
{
    public abstract class MessageBase
    {
        public string Title { get; private set; }

        public string Message { get; private set; }

        protected MessageBase(string title, string message)
        {
            // Null and empty both fail, each with ArgumentNullException.
            Contract.Requires<ArgumentNullException>(!string.IsNullOrEmpty(title), "O titulo da mensagem não pode estar vazia.");
            Contract.Requires<ArgumentNullException>(!string.IsNullOrEmpty(message), "A mensagem não pode estar vazia.");

            Title = title;
            Message = message;
        }
    }
}
