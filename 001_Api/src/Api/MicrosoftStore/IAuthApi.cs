/*
 * The token call sends the dictionary form-url-encoded, with each key becoming a field, and
 * tenant_id fills the first path segment.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Refit;
using Foundation.AccountApi;


namespace Foundation.Api.MicrosoftStore;

public interface IAuthApi
{
    [Post("/{tenant_id}/oauth2/v2.0/token")]
    Task<ApiResponse<AuthResponse>> GetToken([Body(BodySerializationMethod.UrlEncoded)] Dictionary<string, object> data, [AliasAs("tenant_id")] string tenant_id);
}
