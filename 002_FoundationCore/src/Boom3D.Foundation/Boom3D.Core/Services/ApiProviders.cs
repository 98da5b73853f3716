/*
 * Builds Refit clients on demand from the base URLs in AppSettings. Each getter calls
 * RestService.For and returns a new client, and none is cached. ApiProvider takes its settings
 * from the constructor or from the app default, while MicrososftApiProvider reads the default when
 * created. Only the radio client carries an access token.
 */
using System.Net.Http.Headers;
using Foundation.AccountApi;
using Foundation.Api;
using Foundation.Api.Account.Abstractions.Apis;
using Foundation.Api.MicrosoftStore;
using Foundation.AppApi;
using Foundation.RadioApi;
using Refit;

namespace Foundation.Core.Services
{
	/// <summary>
	/// Creates the account, pricing, radio and app API clients for the base URLs of the app's settings.
	/// </summary>
	public class ApiProvider : IApiProvider, IAppApiProvider
	{
		private readonly AppSettings _settings;

		/// <summary>
		/// Keeps the AppSettings object that is current at construction. If
		/// Settings.Default.AppSettings is later replaced, this provider still uses the old one.
		/// </summary>
		public ApiProvider() : this(Settings.Default.AppSettings)
		{
		}

		public ApiProvider(AppSettings settings)
		{
			_settings = settings;
		}

		public IUserApi GetUserApi() => RestService.For<IUserApi>(_settings.AccountApiUrl);

		public ILoginApi GetLoginApi() => RestService.For<ILoginApi>(_settings.AccountApiUrl);

		public IGDApi GetGDApi() => RestService.For<IGDApi>(_settings.PricingApiUrl);

		/// <summary>
		/// The client is wrapped in an already completed Task; no request is made here.
		/// </summary>
		public Task<IRadioAuthApi> GetRadioAuthApi() => Task.FromResult(RestService.For<IRadioAuthApi>(_settings.RadioApiUrl));

		public IRadioApi GetRadioApi(string accessToken)
		{
			// A new HttpClient is built on each call, so a changed token needs a new client. The
			// Bearer header is then sent on every request this client makes.
			var client = new HttpClient { BaseAddress = new Uri(_settings.RadioApiUrl) };
			client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
			return RestService.For<IRadioApi>(client);
		}

		public ITrackingApi GetTrackingApi() => RestService.For<ITrackingApi>(_settings.AppApiUrl);

		public INotificationApi GetNotificationApi() => RestService.For<INotificationApi>(_settings.AppApiUrl);

		public IUpdateApi GetUpdateApi() => RestService.For<IUpdateApi>(_settings.AppApiUrl);

		public IRemoteConfig GetRemoteConfigApi() => RestService.For<IRemoteConfig>(_settings.RemoteConfigUrl);
	}

	/// <summary>
	/// Creates the Microsoft identity and Store collection API clients for the base URLs of the app's settings.
	/// </summary>
	public class MicrososftApiProvider
	{
		/// <summary>
		/// Read once per instance at construction.
		/// </summary>
		private readonly AppSettings _settings = Settings.Default.AppSettings;

		public IAuthApi GetAuthApi() => RestService.For<IAuthApi>(_settings.MicrosoftLoginUrl);

		public ICollectionApi GetCollectionApi() => RestService.For<ICollectionApi>(_settings.MicrosoftStoreUrl);
	}
}
