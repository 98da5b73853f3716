using System;
using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.HttpManager
{
    /// <summary>
    /// A container class for all the arguements required for an Http Put operation.
    /// </summary>
    public class PutModelArgs<TModel>
    {
        /// <summary>
        /// This attribute holds the uri value for the Operation request.
        /// </summary>
        public Uri Url { get; set; }

        /// <summary>
        /// This attribute holds the AuthenticationToken used to innitiate the operation.
        /// </summary>
        public AuthenticationToken AuthenticationToken { get; set; }

        /// <summary>
        /// This attributes provide the timeout value in milliseconds.
        /// </summary>
        public int TimeoutInMs { get; set; } = 60000;

        /// <summary>
        /// This attribute provides the content type value for the HTTP Put request.
        /// </summary>
        public string ContentType { get; set; } = "application/json";

        /// <summary>
        /// This attribute holds the Model value to be put
        /// </summary>
        public TModel Model { get; set; }

        /// <summary>
        /// This attribute provides the list of custom headers
        /// </summary>
        public IDictionary<string, string> Headers { get; set; }
    }
}
