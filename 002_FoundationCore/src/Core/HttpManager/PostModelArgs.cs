using System;
using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.HttpManager
{
    /// <summary>
    /// Container class for all the arguments required for a HTTP Post operation.
    /// </summary>
    public class PostModelArgs<TModel>
    {
        /// <summary>
        /// This attribute provides the url for the HTTP Post request.
        /// </summary>
        public Uri Url { get; set; }

        /// <summary>
        /// This attributes provide the timeout value in milliseconds.
        /// </summary>
        public int TimeoutInMs { get; set; } = 60000;

        /// <summary>
        /// This attribute provides the content type value for the HTTP Post request.
        /// </summary>
        public string ContentType { get; set; } = "application/json";

        /// <summary>
        /// This attribute provides the authentication token for the HTTP Post request.
        /// </summary>
        public AuthenticationToken AuthenticationToken { get; set; }

        /// <summary>
        /// Model to be used during the request
        /// </summary>
        /// <value>Model</value>
        public TModel Model { get; set; }

        /// <summary>
        /// Key value pairs of headers to be sent with the request.
        /// </summary>
        /// <value>Set of customer headers</value>
        public IDictionary<string, string> Headers { get; set; }
    }
}
