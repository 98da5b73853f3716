/*
 * Provides JSON serialization over Newtonsoft.Json and an app version check against a remote
 * server. VersionCheckManager fills a VersionCheckInfo from the application utilities, builds a
 * query URL from it, and fetches a VersionCheckResponse through the HTTP manager. It then copies
 * the alert and lock flags and the message into the configuration manager, where
 * GetSavedVersionStatus later reads them without any network call. Failures along the fetch path
 * are logged and turned into null, which leaves the stored configuration unchanged.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Foundation.Core.BusinessLayer.DBManager;
using Foundation.Core.BusinessLayer.Http;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.BusinessLayer.Utilities;
using Newtonsoft.Json;

namespace Foundation.Core.BusinessLayer.Manager
{
	
	public interface ISerializationService {
		T DeserializeJsonString<T>(string jsonString);
		Task<T> DeserializeJsonStringAsync<T>(string jsonString);
		string SerializeJsonString(object modelObject, bool useCustomConverter = false);
		Task<string> SerializeJsonStringAsync(object modelObject, bool useCustomConverter = false);
	}

	/// <summary>
	/// Serialization errors are logged and not thrown to callers: deserializing returns default(T)
	/// and serializing returns null. The async variants run the same work on a task started with
	/// Task.Factory.StartNew.
	/// </summary>
	public class SerializationService : ISerializationService {
		private const string LogTag = "SerializationService";

		public SerializationService()
		{
			
		}

		public Task<T> DeserializeJsonStringAsync<T>(string jsonString) {
			return Task.Factory.StartNew(() => Deserialize<T>(jsonString));
		}


		public T DeserializeJsonString<T>(string jsonString) {
			return Deserialize<T>(jsonString);
		}

		public string SerializeJsonString(object modelObject, bool useCustomConverter = false) {
			if (useCustomConverter) {
				throw new NotImplementedException();
			}

			return Serialize(modelObject);
		}

		public Task<string> SerializeJsonStringAsync(object modelObject, bool useCustomConverter = false) {
			// Throws before any task is created, so the caller gets the exception directly rather
			// than from the returned task.
			if (useCustomConverter) {
				throw new NotImplementedException();
			}

			return Task.Factory.StartNew(() => Serialize(modelObject));
		}

		private T Deserialize<T>(string jsonString) {
			try {
				return JsonConvert.DeserializeObject<T>(jsonString);
			}
			catch (Exception ex) {
				Log.Exception(ex);
				// default(T) is null for reference types and the zero value for value types.
				return default(T);
			}
		}

		private string Serialize(object modelObject) {
			try {
				return JsonConvert.SerializeObject(modelObject);
			}
			catch (Exception ex) {
				Log.Exception(ex);
				return null;
			}
		}
	}



	/// <summary>
	/// The lower-case names mirror the JSON keys the server returns; Json.NET fills these
	/// properties by name during deserialization.
	/// </summary>
	public class VersionCheckResponse	
	{
		public bool isalert {
			get;
			set;
		}

		public bool islock {
			get;
			set;
		}

		public string message_title {
			get;
			set;
		}

		public string message_text {
			get;
			set;
		}
	}			

	public class VersionCheckInfo
	{
		public string AppBrand;
		public string AppLanguage;
		public string AppType;
		public string AppVersion;
		public string Password;
		public string ServerUrl;
		public string UsedOsName;
		public string UsedOsVersion;
		public string UsedPhone;
	}

	public class VersionCheckManager : IVersionCheckManager
	{
		private const string LogTag = "VersionCheckManager";

		private readonly ApplicationUtilsBase _applicationUtils;
		private readonly IFoundationConfigurationManager _configurationManager;
		private readonly IHttpManager _httpManager;
		private readonly ISerializationService _serializationService;
		private readonly VersionCheckInfo _versionCheckInfo;

		/// <param name="versionCheckInfo">Version check info.</param>
		/// <param name="configurationManager">Configuration manager.</param>
		/// <param name="applicationUtils">Application utils.</param>
		/// <param name="httpManager">Http manager.</param>
		/// <param name="serializationService">Serialization service.</param>
		public VersionCheckManager(VersionCheckInfo versionCheckInfo, ApplicationUtilsBase applicationUtils, IFoundationConfigurationManager configurationManager, IHttpManager httpManager, ISerializationService serializationService)
		{
			_versionCheckInfo = versionCheckInfo;
            _applicationUtils = applicationUtils;
			_configurationManager = configurationManager;
			_httpManager = httpManager;
			_serializationService = serializationService;

		}






		#region Public methods

		// Reads from configuration repository without calling the remote server, synchronously .
		public EnumVersionCheckStatus GetSavedVersionStatus()
		{
			// Lock is checked before alert, so a saved state with both flags set reports Locked.
			if (_configurationManager.IsLock)
				return EnumVersionCheckStatus.Locked;

			if (_configurationManager.IsAlert)
				return EnumVersionCheckStatus.Alerted;

			return EnumVersionCheckStatus.Clean;
		}

		/// <summary>
		///     Pulls from the server the version status and saves it to the configuration.
		/// </summary>
		public async void GetAppVersionStatus()
		{
			// Every field of the shared VersionCheckInfo is refreshed on each call, which also
			// overwrites an AppLanguage that an earlier fallback set to en.
			_versionCheckInfo.ServerUrl = _applicationUtils.GetServerUrl(_applicationUtils.GetAppMajorMinorPatchVersion());
			_versionCheckInfo.Password = _applicationUtils.GetPassword();
			_versionCheckInfo.AppType = _applicationUtils.GetAppType();
			_versionCheckInfo.AppVersion = _applicationUtils.GetAppMajorMinorPatchVersion();
			_versionCheckInfo.AppLanguage = _applicationUtils.GetAppLanguage();
			_versionCheckInfo.UsedPhone = _applicationUtils.GetDeviceName();
			_versionCheckInfo.UsedOsName = _applicationUtils.GetOsVersion();
			_versionCheckInfo.UsedOsVersion = _applicationUtils.GetOsVersion();
			_versionCheckInfo.AppBrand = _applicationUtils.GetAppBrand();

			VersionCheckResponse state = await PerformVersionStatusCheck(_versionCheckInfo);

			// A null state, from a failed or unsuccessful request, leaves the saved flags and
			// messages as they were.
			if (state != null)
			{
				
				try
				{
					_configurationManager.IsAlert = state.isalert;
					_configurationManager.IsLock = state.islock;
					_configurationManager.MessageTitle = state.message_title;
					_configurationManager.MessageText = state.message_text;
				}
				catch (Exception ex)
				{
					Log.Exception(ex);
				}
			}
		}

		#endregion

		#region private methods
		/// <summary>
		///     Pull data from the server.
		/// </summary>
		/// <param name="appInfo">App info used to access the server.</param>
		private async Task<VersionCheckResponse> PerformVersionStatusCheck(VersionCheckInfo appInfo)
		{
			try
			{
				GetModelResult<VersionCheckResponse> result = await PullServerDataAsync(appInfo);

				if (result == null)
				{
					return null;
				}

				if (HttpOperationResultState.Success != result.ResultState)
				{
					return null;
				}

				Log.Message(string.Format("{0} Version status(server backend) response :  + {1}", LogTag, result));

				// English fallback: when a non-English alert comes back without a title or text,
				// the shared info is switched to en and the check runs once more. The repeat
				// cannot recurse again, because en skips this branch.
				if ("en" != appInfo.AppLanguage && result.Model.isalert)
				{
					if (String.IsNullOrEmpty(result.Model.message_title) || String.IsNullOrEmpty(result.Model.message_text))
					{
						appInfo.AppLanguage = "en";
						return await PerformVersionStatusCheck(appInfo);
					}
				}

				return result.Model;

			}
			catch (Exception ex)
			{
				Log.Exception(ex);
				return null;
			}
		}

		private async Task<GetModelResult<VersionCheckResponse>> PullServerDataAsync(VersionCheckInfo appInfo)
		{
			

			try
			{
				var completeUrl = new StringBuilder();
				// ServerUrl is appended unchanged and pwd= follows it directly, so ServerUrl must
				// already end where the query parameters can begin.
				completeUrl.Append(appInfo.ServerUrl);
				completeUrl.Append("pwd=" + appInfo.Password);
				completeUrl.Append("&brand=" + appInfo.AppBrand);
				completeUrl.Append("&app=" + appInfo.AppType);
				completeUrl.Append("&v=" + appInfo.AppVersion);
				completeUrl.Append("&lang=" + appInfo.AppLanguage);
				completeUrl.Append("&phone=" + appInfo.UsedPhone);
				completeUrl.Append("&os=" + appInfo.UsedOsName + appInfo.UsedOsVersion);

				// Spaces anywhere in the assembled URL, including in device and OS names, become
				// underscores. Example: a phone named "My Phone" is sent as phone=My_Phone.
				string fullyQualifiedUrl = completeUrl.Replace(" ", "_").ToString();

				// No timeout or token is set, so GetModelArgs keeps its own values for those;
				// ContentType is then set directly on the built args.
				GetModelArgs<VersionCheckResponse> fetchArgsWithTimeout = new GetModelArgsBuilder<VersionCheckResponse>().WithUrl(fullyQualifiedUrl).Build();
				
				fetchArgsWithTimeout.ContentType = "application/json";

				GetModelResult<VersionCheckResponse> response = await _httpManager.GetModelAsync<VersionCheckResponse>(fetchArgsWithTimeout);

				return response;

			}
			catch (Exception ex)
			{
				// An error while building the URL or during the request is logged and returns
				// null, which PerformVersionStatusCheck treats like a failed request.
				Log.Error("VersionCheckManager Unable to fetch App version from remote server");
				Log.Exception(ex);
				return null;
			}
		}

		#endregion
	}
}
