using System;
using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.HttpManager
{
    /// <summary>
    /// Class providing the model when Patching data
    /// </summary>
    public class PatchModelArgs<TModel>
    {
        /// <summary>
        /// Timeout, token and content type have internal setters, so outside this assembly they are
        /// set only through the builder.
        /// </summary>
        public Uri Url { get; set; }

        /// <summary>
        /// This attributes provide the timeout value in milliseconds.
        /// </summary>
        public int TimeoutInMs { get; internal set; } = 60000;

        /// <summary>
        /// HttpManager reads Value from this, so it must be set before the args are sent.
        /// </summary>
        public AuthenticationToken AuthenticationToken { get; internal set; }

        /// <summary>
        /// This attribute provides the content type value for the HTTP Patch request.
        /// </summary>
        public string ContentType { get; internal set; } = "application/json";

        /// <summary>
        /// Model to use when patching the data
        /// </summary>
        public TModel Model { get; set; }

        public IDictionary<string, string> Headers { get; set; }
    }
}
