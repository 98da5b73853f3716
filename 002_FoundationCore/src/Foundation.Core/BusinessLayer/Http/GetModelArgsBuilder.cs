/*
 * Collects the settings for an HTTP get request through chained With calls and turns them into a
 * GetModelArgs<TModel> in Build. Each With method overwrites its own field and returns the same
 * builder, so calls can come in any order and the last value given wins.
 */
using System;
using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.HttpManager
{
	
	public class GetModelArgsBuilder<TModel>
	{
		private Uri _url;
		private int? _timeoutInMilliseconds;
		private AuthenticationToken _authenticationToken;
		private string _contentType;
		private IDictionary<string, string> _headers;

		public GetModelArgsBuilder<TModel> WithUrl(string url)
		{
			// The string is parsed at this call, so a malformed URL throws a UriFormatException
			// here, not later in Build.
			_url = new Uri(url);
			return this;
		}

		public GetModelArgsBuilder<TModel> WithTimeout(int inMilliseconds)
		{
			_timeoutInMilliseconds = inMilliseconds;
			return this;
		}

		public GetModelArgsBuilder<TModel> WithAuthenticationToken(AuthenticationToken token)
		{
			_authenticationToken = token;
			return this;
		}

		public GetModelArgsBuilder<TModel> WithContentType(string contentType)
		{
			_contentType = contentType;
			return this;
		}

		public GetModelArgsBuilder<TModel> WithHeaders(IDictionary<string, string> headers)
		{
			_headers = headers;
			return this;
		}

		public GetModelArgs<TModel> Build()
		{
			var modelArgs = new GetModelArgs<TModel>()
			                                         {
				                                         AuthenticationToken = _authenticationToken,
				                                         Headers = _headers,
				                                         Url = _url,
			                                         };

			// Content type and timeout are copied only when they were set, so GetModelArgs keeps
			// its own values for them otherwise; an empty content type counts as unset.
			if (!string.IsNullOrEmpty(_contentType))
			{
				modelArgs.ContentType = _contentType;
			}
			
			if (_timeoutInMilliseconds.HasValue)
			{
				modelArgs.TimeoutInMs = _timeoutInMilliseconds.Value;
			}

			return modelArgs;
		}
	}
}
