/*
 * Fluent builder that keeps one token string and wraps it in an AuthenticationToken when Build is
 * called.
 */
namespace Foundation.Core.BusinessLayer.HttpManager
{
	
	public class AuthenticationTokenBuilder
	{
		private string _token;

	   

		public AuthenticationTokenBuilder WithTokenValue(string token)
		{
			_token = token;
			return this;
		}

		public AuthenticationToken Build()
		{
			return new AuthenticationToken(_token);
		}
	}
}
