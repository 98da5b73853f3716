using System;
using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.Http
{
    /// <summary>
    /// Builds all the required and additional parameters for making HTTP Patch Requests.
    /// </summary>
    /// <typeparam name="TModel">The type of the Patch model.</typeparam>
    public class PatchModelArgsBuilder<TModel>
    {
        /// <summary>
        ///     The url to which the HTTP request is to be made.
        /// </summary>
        private Uri _url;

        /// <summary>
        ///     The time out (in milliseconds) for the HTTP request.
        /// </summary>
        private int? _timeOutInMs;

        /// <summary>
        ///     The content type.
        /// </summary>
        private string _contentType;

        /// <summary>
        ///     The Http headers.
        /// </summary>
        private IDictionary<string, string> _headers;

        /// <summary>
        ///     The Authentication token to use to establish the identity of the end-user being represented by the HTTP operation being performed.
        /// </summary>
        private AuthenticationToken _authenticationToken;

        /// <summary>
        ///     The Model which must be updated.
        /// </summary>
        private TModel _model;

        /// <summary>
        /// Builds and returns Patch Model requests.
        /// </summary>
        /// <returns>The <see cref="PatchModelArgs{TModel}"/>.</returns>
        public PatchModelArgs<TModel> Build()
        {
            // Every field is optional here; HttpManager.PatchModelAsync is what rejects a missing
            // Url or a default Model. An unset token gives a default AuthenticationToken, whose
            // Value reads as empty.
            var builtPatchModelArgs = new PatchModelArgs<TModel>
                {
                    Url = _url,
                    AuthenticationToken = _authenticationToken,
                    Model = _model,
                    Headers = _headers
                };

            // A null or empty content type keeps the args' default rather than clearing it.
            if (!string.IsNullOrEmpty(_contentType))
            {
                builtPatchModelArgs.ContentType = _contentType;
            }

            // An unset timeout keeps the 60000 ms default. Any int that was set is copied
            // unchecked.
            if (_timeOutInMs != null)
            {
                builtPatchModelArgs.TimeoutInMs = _timeOutInMs.Value;
            }

            return builtPatchModelArgs;
        }

        public PatchModelArgsBuilder<TModel> WithUrl(string url)
        {
            // new Uri throws here on a null, relative or malformed string, so a bad URL fails when
            // the builder is configured, not when sending.
            _url = new Uri(url);
            return this;
        }

        public PatchModelArgsBuilder<TModel> WithTimeoutInMs(int numberOfMilliseconds)
        {
            _timeOutInMs = numberOfMilliseconds;
            return this;
        }

        public PatchModelArgsBuilder<TModel> WithContentType(string contentType)
        {
            _contentType = contentType;
            return this;
        }

        public PatchModelArgsBuilder<TModel> WithHeaders(IDictionary<string, string> headers)
        {
            // The dictionary is kept by reference, so later changes by the caller show up in the
            // built args and in the request.
            _headers = headers;
            return this;
        }

        public PatchModelArgsBuilder<TModel> WithAuthenticationToken(AuthenticationToken token)
        {
            _authenticationToken = token;
            return this;
        }

        public PatchModelArgsBuilder<TModel> WithModel(TModel model)
        {
            _model = model;
            return this;
        }
    }
}
