using System.Net;
using Refit;

namespace Foundation.Core.Services
{
	/// <summary>
	/// Refit 16 hands the error of an <see cref="IApiResponse"/> as <see cref="ApiExceptionBase"/>; the response
	/// members (status, content) stand on its <see cref="ApiException"/> form, which a request failing before any answer lacks.
	/// </summary>
	public static class ApiExceptionExtensions
	{
		extension(ApiExceptionBase error)
		{
			public bool HasContent => error is ApiException { HasContent: true };

			public HttpStatusCode StatusCode => (error as ApiException)?.StatusCode ?? default;

			public Task<T> GetContentAsAsync<T>() => error is ApiException apiException ? apiException.GetContentAsAsync<T>() : Task.FromResult<T>(default);
		}
	}
}
