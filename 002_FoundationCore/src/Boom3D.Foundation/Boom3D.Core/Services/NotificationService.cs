/*
 * Fetches notifications for one store type through a Refit notification client, sends a fixed set
 * of request arguments and wraps the response in a Result.
 */
using Foundation.AppApi;
using Foundation.Api;
using Foundation.Common;
using Refit;

namespace Foundation.Core.Services
{
	public class NotificationService
	{
		private readonly INotificationApi _notificationApi;
		public NotificationService(IApiProvider apiProvider)
		{
			_notificationApi = apiProvider.GetNotificationApi();
		}

		public async Task<Result<NotificationResponse>> GetNotificationsFor(StoreType store)
		{
			var args = new NotificationArgs()
			{
				CountryCode = "IN",
				AppVersion = "1.3.2",
				UserType = "trial",
				ExpiredDay = 0,
				TrialDay = 1,
				Language = "en-US"
			};

			// A failed response yields a Failure with code 0 and an empty message, so the HTTP
			// status is not passed on to the caller.
			var response = await GetNotifications(store, args);
			if (response.IsSuccessStatusCode)
			{
				return Result<NotificationResponse>.Success(response.Content);
			} 
			else
			{
				return Result<NotificationResponse>.Failure(0, "", null);
			}
		}

		private async Task<IApiResponse<NotificationResponse>> GetNotifications(StoreType store, NotificationArgs args)
		{
			// Each supported store maps to its own endpoint; any other StoreType value throws
			// NotImplementedException instead of returning a Failure.
			return store switch
			{
				StoreType.WebStore => await _notificationApi.FetchNotifications(args),
				StoreType.Steam => await _notificationApi.FetchSteamNotifications(args),
				StoreType.MicrosoftStore => await _notificationApi.FetchMicrosoftNotifications(args),
				_ => throw new NotImplementedException()
			};
		}
	}
}
