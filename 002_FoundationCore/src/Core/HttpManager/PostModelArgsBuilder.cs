using System;
using System.Collections.Generic;
using Foundation.Core.BusinessLayer.HttpManager;

namespace Foundation.Core.BusinessLayer.HttpManager
{
    /// <summary>
    /// Container class for the Post command.
    /// </summary>
    public class PostModelArgsBuilder<TModel>
    {
        /// <summary>
        /// Each field stays unset until its With method is called. Build applies only the ones that
        /// were set.
        /// </summary>
        private Uri _url;
        private int? _timeoutInMilliseconds;
        private IDictionary<string, string> _headers;
        private AuthenticationToken _authenticationToken;
        private string _contentType;
        private TModel _model;

        /// <summary>
        /// Provide the url for the request
        /// </summary>
        /// <returns>The <see cref="PostModelArgsBuilder"/> instance.</returns>
        /// <param name="url">Url to make the request</param>
        public PostModelArgsBuilder<TModel> WithUrl(string url)
        {
            // new Uri throws on a null, relative or malformed string, so a bad URL fails here
            // rather than at send time.
            _url = new Uri(url);
            return this;
        }

        /// <summary>
        /// Timeout for the request.
        /// </summary>
        /// <returns>The <see cref="PostModelArgsBuilder"/> instance.</returns>
        /// <param name="inMilliseconds">The timeout in milliseconds</param>
        public PostModelArgsBuilder<TModel> WithTimeout(int inMilliseconds)
        {
            // Nullable, so an explicit 0 still overrides the 60000 default, and 0 cancels the
            // request immediately.
            _timeoutInMilliseconds = inMilliseconds;
            return this;
        }

        /// <summary>
        /// Provide the authentication token to the request.
        /// </summary>
        /// <returns>The <see cref="PostModelArgsBuilder"/> instance.</returns>
        /// <param name="token">Authentication token</param>
        public PostModelArgsBuilder<TModel> WithAuthenticationToken(AuthenticationToken token)
        {
            _authenticationToken = token;
            return this;
        }

        /// <summary>
        /// Content type to be used.
        /// </summary>
        /// <returns>The <see cref="PostModelArgsBuilder"/> instance.</returns>
        /// <param name="contentType">Content type</param>
        public PostModelArgsBuilder<TModel> WithContentType(string contentType)
        {
            _contentType = contentType;
            return this;
        }

        /// <summary>
        /// Model to be serialized and sent with the request to make.
        /// </summary>
        /// <returns>The <see cref="PostModelArgsBuilder"/> instance.</returns>
        /// <param name="model">Model</param>
        public PostModelArgsBuilder<TModel> WithModel(TModel model)
        {
            _model = model;
            return this;
        }

        /// <summary>
        /// Provides key value pairs of header values to be sent with the request.
        /// </summary>
        /// <returns>The <see cref="PostModelArgsBuilder"/> instance.</returns>
        /// <param name="headers">Custom headers</param>
        public PostModelArgsBuilder<TModel> WithHeaders(IDictionary<string, string> headers)
        {
            // Stored by reference; later changes to the dictionary appear in the built args.
            _headers = headers;
            return this;
        }

        /// <summary>
        /// Builds this instance.
        /// </summary>
        /// <returns>The instance of PostArgs containing the data used to make the request.</returns>
        public PostModelArgs<TModel> Build()
        {
            // The token, URL and model may be null if never set. HttpManager needs the token and
            // URL when sending.
            var postArgs = new PostModelArgs<TModel>
            {
                AuthenticationToken = _authenticationToken,
                Url = _url,
                Model = _model,
                Headers = _headers
            };

            // A null or empty content type keeps the application/json default.
            if (!string.IsNullOrEmpty(_contentType))
            {
                postArgs.ContentType = _contentType;
            }

            // Only a timeout that was set replaces the default of 60000 ms.
            if (_timeoutInMilliseconds.HasValue)
            {
                postArgs.TimeoutInMs = _timeoutInMilliseconds.Value;
            }

            return postArgs;
        }
    }
}
