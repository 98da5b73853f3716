/*
 * Posts TokenArgs form-url-encoded to the token route, so its public properties become the form
 * fields.
 */
using Refit;
using System.Threading.Tasks;

namespace Foundation.RadioApi;

public interface IRadioAuthApi
{
    [Post("/auth/token")]
    Task<IApiResponse<TokenResponse>> GetTokenAsync([Body(BodySerializationMethod.UrlEncoded)] TokenArgs formContent);
}
