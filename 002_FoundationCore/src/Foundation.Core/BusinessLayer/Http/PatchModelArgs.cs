using System;
using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.Http
{
    /// <summary>
    /// Patch Request model
    /// </summary>
    /// <typeparam name="TModel"></typeparam>
    public class PatchModelArgs<TModel>
    {
        public static readonly string DefaultContentType = "application/json";
        /// <summary>
        ///     The url to which the HTTP request is to be made.
        /// </summary>
        public Uri Url { get; set; }
        /// <summary>
        /// The default is 60000 ms, which is 60 seconds, unless PatchModelArgsBuilder supplies a
        /// value.
        /// </summary>
        private int _timeoutInMs = 60000;

        /// <summary>
        ///     The time out (in milliseconds) for the HTTP request.
        /// </summary>
        /// <remarks>
        ///     This property has been made internal since only <see cref="PatchModelArgsBuilder{TModel}"/> can use it.
        /// </remarks>
        public int TimeoutInMs
        {
            get { return _timeoutInMs; }
            // Only code in this assembly, such as PatchModelArgsBuilder, can set the timeout,
            // token and content type. Url, Model and Headers remain publicly settable.
            internal set { _timeoutInMs = value; }
        }

        /// <summary>
        ///     The Authentication token to use to establish the identity of the end-user being represented by the HTTP operation being performed.
        /// </summary>
        public AuthenticationToken AuthenticationToken { get; internal set; }

        /// <summary>
        /// This starts as DefaultContentType, and the builder overrides it only with a non-empty
        /// value.
        /// </summary>
        private string _contentType = DefaultContentType;

        /// <summary>
        ///     The value of the content type to be passed with the HTTP request.
        /// </summary>
        /// <remarks>
        ///     Default value for ContentType is "application/json"
        /// </remarks>
        public string ContentType
        {
            get { return _contentType; }
            internal set { _contentType = value; }
        }

        /// <summary>
        ///     The Model which must be partial updated.
        /// </summary>
        public TModel Model { get; set; }

        /// <summary>
        ///     The Http headers which are needed in the Patch request.
        /// </summary>
        public IDictionary<string, string> Headers { get; set; }
    }
}
