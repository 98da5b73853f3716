using System;
using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.Http
{
    /// <summary>
    ///     The HTTP Post Request Object
    /// </summary>
    public class PostModelArgs<TModel>
    {
        public static readonly string DefaultContentType = "application/json";
        /// <summary>
        ///     The url to which the HTTP request is to be made.
        /// </summary>
        public Uri Url { get; set; }
        /// <summary>
        /// The default is 60000 ms, which is 60 seconds; HttpManager turns it into a cancellation
        /// deadline.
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
        /// This starts as DefaultContentType. The same value is used for the body and passed to
        /// GetHttpClient. If Model serializes to an empty string, HttpManager returns
        /// PreconditionFailed without sending.
        /// </summary>
        private string _contentType = PostModelArgs<TModel>.DefaultContentType;

        /// <summary>
        ///     The value of the content type to be passed with the HTTP request.
        /// </summary>
        public string ContentType
        {
            get { return _contentType; }
            set { _contentType = value; }
        }

        /// <summary>
        ///     The Model which must be passed with the request
        /// </summary>
        public TModel Model { get; set; }

        /// <summary>
        ///     The Http headers which must be passed with the request
        /// </summary>
        public IDictionary<string, string> Headers { get; set; }
    }
}
