using System.Threading.Tasks;
using Foundation.Api.Account.Abstractions.Apis;
using Foundation.AppApi;

namespace Foundation.Api;

/// <summary>
/// Creates account-, pricing-, radio- and app-API clients.
/// </summary>
public interface IApiProvider
{
    AccountApi.IUserApi GetUserApi();
    AccountApi.ILoginApi GetLoginApi();
    IGDApi GetGDApi();
    /// <summary>
    /// Only the radio auth client is obtained asynchronously, so await it before use.
    /// </summary>
    Task<RadioApi.IRadioAuthApi> GetRadioAuthApi();
    /// <summary>
    /// Takes the access token when the client is created, unlike the other clients.
    /// </summary>
    RadioApi.IRadioApi GetRadioApi(string accessToken);
    ITrackingApi GetTrackingApi();
    INotificationApi GetNotificationApi();
    IUpdateApi GetUpdateApi();
}

/// <summary>
/// Creates application-config API clients.
/// </summary>
public interface IAppApiProvider
{
    IRemoteConfig GetRemoteConfigApi();
}
