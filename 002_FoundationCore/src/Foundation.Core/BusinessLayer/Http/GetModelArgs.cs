using System;
using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.HttpManager
{
    /// <summary>
    ///     The HTTP Get Request Object
    /// </summary>
    public class GetModelArgs<TModel>
    {
        public static readonly string DefaultContentType = "application/json";
        /// <summary>
        ///     The url to which the HTTP request is to be made.
        /// </summary>
        public Uri Url { get; set; }
        /// <summary>
        /// The default is 60000 ms, which is 60 seconds; HttpManager turns it into a cancellation
        /// deadline for the send.
        /// </summary>
        private int _timeoutInms = 60000;
        public int TimeoutInMs
        {
            get { return _timeoutInms; }
            set { _timeoutInms = value; }
        }
        /// <summary>
        ///     The Authentication token to use to establish the identity of the end-user being represented by the HTTP operation being performed.
        /// </summary>
        public AuthenticationToken AuthenticationToken { get; set; }

        /// <summary>
        /// This starts as DefaultContentType, so a caller that never sets it sends JSON.
        /// </summary>
        private string _contentType = DefaultContentType;

        /// <summary>
        ///     The value of the content type to be passed with the HTTP request.
        /// </summary>
        public string ContentType
        {
            get { return _contentType; }
            set { _contentType = value; }
        }

        /// <summary>
        /// Null means no per-request headers; HttpManager then skips adding them.
        /// </summary>
        public IDictionary<string, string> Headers { get; set; } 
    }
}
