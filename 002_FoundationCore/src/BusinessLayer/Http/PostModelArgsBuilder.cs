/*
 * Collects the URL, timeout, authentication token, content type, body model and extra headers for
 * a POST through fluent With calls, then builds one PostModelArgs from them. Each setter
 * overwrites its earlier value and returns the same builder, so calls can be chained in any order
 * before Build.
 */
using System;
using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.Http
{
    public class PostModelArgsBuilder<TModel>
    {
        private AuthenticationToken _authenticationToken;
        private string _contentType;
        private IDictionary<string, string> _headers;
        private TModel _model;
        private int? _timeoutInMilliseconds;
        private Uri _url;

        /// <summary>
        /// The string is parsed into a Uri right away, so a malformed URL throws here rather than
        /// in Build.
        /// </summary>
        public PostModelArgsBuilder<TModel> WithUrl(string url)
        {
            _url = new Uri(url);
            return this;
        }

        public PostModelArgsBuilder<TModel> WithTimeout(int inMilliseconds)
        {
            _timeoutInMilliseconds = inMilliseconds;
            return this;
        }

        public PostModelArgsBuilder<TModel> WithAuthenticationToken(AuthenticationToken token)
        {
            _authenticationToken = token;
            return this;
        }

        public PostModelArgsBuilder<TModel> WithContentType(string contentType)
        {
            _contentType = contentType;
            return this;
        }

        public PostModelArgsBuilder<TModel> WithModel(TModel model)
        {
            _model = model;
            return this;
        }

        public PostModelArgsBuilder<TModel> WithHeaders(IDictionary<string, string> headers)
        {
            _headers = headers;
            return this;
        }

        /// <summary>
        /// The builder assigns the headers dictionary and the model object directly. It copies
        /// neither, so later changes by the caller show up in the built args.
        /// </summary>
        public PostModelArgs<TModel> Build()
        {
            var modelArgs = new PostModelArgs<TModel>
            {
                AuthenticationToken = _authenticationToken,
                ContentType = _contentType,
                Url = _url,
                Model = _model,
                Headers = _headers
            };

            if (!string.IsNullOrEmpty(_contentType))
            {
                modelArgs.ContentType = _contentType;
            }

            // The timeout is assigned only when WithTimeout was called. Otherwise TimeoutInMs
            // keeps whatever value PostModelArgs starts with.
            if (_timeoutInMilliseconds != null)
            {
                modelArgs.TimeoutInMs = _timeoutInMilliseconds.Value;
            }

            return modelArgs;
        }
    }
}
