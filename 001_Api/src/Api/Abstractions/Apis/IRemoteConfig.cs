/*
 * Refit client for remote config; AliasAs binds countryCode to the {SystemCountryCode}
 * placeholder, while product and platform stay fixed in the query.
 */
using System.Threading.Tasks;
using Refit;

namespace Foundation.Api;

[Headers("user-agent: Boom3D-Windows-App")]
public interface IRemoteConfig
{
    [Get("/config/?country={SystemCountryCode}&product=boom3d&platform=windows")]
    Task<IApiResponse<AppApi.RemoteConfigResponse>> GetRemoteProperties(
        [AliasAs("SystemCountryCode")] string countryCode);
}
