using System;
using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.HttpManager
{
    /// <summary>
    /// Patch args builder.
    /// </summary>
    public class PatchModelArgsBuilder<TModel>
    {
        private Uri _url;
        private int? _timeOutInMs;
        private string _contentType;
        private IDictionary<string, string> _headers;
        private AuthenticationToken _authenticationToken;
        private TModel _model;

        /// <summary>
        /// Settings never given keep the PatchModelArgs defaults: 60000 ms and application/json.
        /// Url, token and model are copied as set, which may be null.
        /// </summary>
        public PatchModelArgs<TModel> Build()
        {
            var patchArgs = new PatchModelArgs<TModel>
            {
                Url = _url,
                AuthenticationToken = _authenticationToken,
                Model = _model,
                Headers = _headers
            };

            // A null or empty content type keeps the default instead of clearing it.
            if (!string.IsNullOrEmpty(_contentType))
            {
                patchArgs.ContentType = _contentType;
            }

            // Nullable, so any explicit value overrides the default, including 0. A timeout of 0
            // cancels the request at once.
            if (_timeOutInMs.HasValue)
            {
                patchArgs.TimeoutInMs = _timeOutInMs.Value;
            }

            return patchArgs;
        }

        /// <summary>
        /// Sets the url to be patched.
        /// </summary>
        /// <returns>The <see cref="PatchModelArgsBuilder"/> instance.</returns>
        /// <param name="url">Url to be patched</param>
        public PatchModelArgsBuilder<TModel> WithUrl(string url)
        {
            // new Uri throws on a null, relative or malformed string. The error surfaces here, not
            // in Build.
            _url = new Uri(url);
            return this;
        }

        /// <summary>
        /// Sets the for time out of the http plus operations.
        /// Having a default value that can overwrite the default value is preferred
        /// </summary>
        /// <returns>The <see cref="PatchModelArgsBuilder"/>.</returns>
        /// <param name="numberOfMilliseconds">Number of milliseconds.</param>
        public PatchModelArgsBuilder<TModel> WithTimeoutInMs(int numberOfMilliseconds)
        {
            _timeOutInMs = numberOfMilliseconds;
            return this;
        }

        /// <summary>
        /// Sets the content type for the request.
        /// </summary>
        /// <returns>The <see cref="PatchModelArgsBuilder"/> instance.</returns>
        /// <param name="contentType">Content type.</param>
        public PatchModelArgsBuilder<TModel> WithContentType(string contentType)
        {
            _contentType = contentType;
            return this;
        }

        /// <summary>
        /// Sets custom headers to be added to the request.
        /// </summary>
        /// <returns>The <see cref="PatchModelArgsBuilder"/> instance.</returns>
        /// <param name="headers">Set of key value pairs of header information</param>
        public PatchModelArgsBuilder<TModel> WithHeaders(IDictionary<string, string> headers)
        {
            // The dictionary is stored by reference, so later changes to it appear in the built
            // args.
            _headers = headers;
            return this;
        }

        /// <summary>
        /// Sets the authentication token to be added into the request.
        /// </summary>
        /// <returns>The <see cref="PatchModelArgsBuilder"/> instance.</returns>
        /// <param name="token"> Authentication token used to authenticate</param>
        public PatchModelArgsBuilder<TModel> WithAuthenticationToken(AuthenticationToken token)
        {
            _authenticationToken = token;
            return this;
        }

        /// <summary>
        /// Sets the model to be used when patching
        /// </summary>
        /// <returns>The <see cref="PatchModelArgsBuilder"/> instance.</returns>
        /// <param name="model">Model to be sent as part of the patch request.</param>
        public PatchModelArgsBuilder<TModel> WithModel(TModel model)
        {
            _model = model;
            return this;
        }
    }
}
