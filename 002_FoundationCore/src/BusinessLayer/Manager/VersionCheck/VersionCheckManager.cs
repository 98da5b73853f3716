/*
 * Asks a version-check server whether this app version should show an alert or be locked, and
 * saves the answer in the configuration manager. GetAppVersionStatus gathers the app's details
 * from ApplicationUtilsBase into the shared VersionCheckInfo, then calls
 * PerformVersionStatusCheck. That method calls PullServerDataAsync, which builds the query URL and
 * issues the HTTP GET. The saved flags are later read offline by GetSavedVersionStatus. Failures
 * at each stage are logged and end in a null response, which leaves the configuration unchanged.
 */
namespace Foundation.Core.BusinessLayer.Manager.VersionCheck
{
    using System;
    using System.Text;
    using System.Threading.Tasks;
    using Foundation.Core.BusinessLayer.DBManager;
    using Foundation.Core.BusinessLayer.HttpManager;
    using Foundation.Core.BusinessLayer.Logger;
    using Foundation.Core.BusinessLayer.Utilities;
    

    public class VersionCheckManager : IVersionCheckManager
    {
        private readonly ApplicationUtilsBase _applicationUtils;
        private readonly IHttpManager _httpManager;
        private readonly IFoundationConfigurationManager _configurationManager;
        private readonly VersionCheckInfo _versionCheckInfo;

        public VersionCheckManager(ApplicationUtilsBase applicationUtils, IHttpManager httpManager, IFoundationConfigurationManager configurationManager, VersionCheckInfo versionCheckInfo)
        {
            _applicationUtils = applicationUtils;
            _httpManager = httpManager;
            _configurationManager = configurationManager;
            _versionCheckInfo = versionCheckInfo;
        }

        /// <summary>
        /// Reads the saved version status from the configuration, without calling the server.
        /// </summary>
        public EnumVersionCheckStatus GetSavedVersionStatus()
        {
            // Lock takes precedence over alert. When both flags are saved as true, Locked is
            // returned.
            if (_configurationManager.IsLock)
            {
                return EnumVersionCheckStatus.Locked;
            }

            if (_configurationManager.IsAlert)
            {
                return EnumVersionCheckStatus.Alerted;
            }

            return EnumVersionCheckStatus.Clean;
        }

        /// <summary>
        /// Pulls the version status from the server (the ServerUrl set in <see cref="VersionCheckInfo"/>, else the app's one) and saves it to the configuration.
        /// </summary>
        public async void GetAppVersionStatus()
        {
            var appVersion = _applicationUtils.GetAppMajorMinorPatchVersion();
            // A ServerUrl that is already set on the shared VersionCheckInfo is kept. Only a null
            // or empty one is replaced with the URL derived from the app version. All other fields
            // are overwritten on every call.
            _versionCheckInfo.ServerUrl = string.IsNullOrEmpty(_versionCheckInfo.ServerUrl) ? _applicationUtils.GetServerUrl(appVersion) : _versionCheckInfo.ServerUrl;
            _versionCheckInfo.Password = _applicationUtils.GetPassword();
            _versionCheckInfo.AppType = _applicationUtils.GetAppType();
            _versionCheckInfo.AppVersion = appVersion;
            _versionCheckInfo.AppLanguage = _applicationUtils.GetAppLanguage();
            _versionCheckInfo.AppBrand = _applicationUtils.GetAppBrand();

            var response = await PerformVersionStatusCheck(_versionCheckInfo);
            // A null response covers a failed HTTP result as well as any exception, and in those
            // cases the previously saved flags and messages stay as they were.
            if (response == null)
            {
                return;
            }

            try
            {
                _configurationManager.IsAlert = response.isalert;
                _configurationManager.IsLock = response.islock;
                _configurationManager.MessageTitle = response.message_title;
                _configurationManager.MessageText = response.message_text;
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
            }
        }

        public async Task<VersionCheckResponse> PerformVersionStatusCheck(VersionCheckInfo appInfo)
        {
            try
            {
                // If PullServerDataAsync hit its own catch, result is null. Reading ResultState
                // then throws, and the outer catch also turns that into a null return.
                GetModelResult<VersionCheckResponse> result =
                    await PullServerDataAsync(appInfo);

                if (result.ResultState != HttpOperationResultState.Success)
                {
                    return await Task.FromResult<VersionCheckResponse>(null);
                }

                Log.Message(string.Format("Version status(server backend) response: + {0}", result), string.Empty);

                return result.Model;
            }
            catch (Exception ex)
            {
                Log.Exception(ex);

                return await Task.FromResult<VersionCheckResponse>(null);
            }
        }

        /// <summary>
        /// Builds the query by plain concatenation. ServerUrl is appended as is, so it must already
        /// end where the first parameter can follow. The os parameter joins the OS name and version
        /// with no separator.
        /// </summary>
        private Task<GetModelResult<VersionCheckResponse>> PullServerDataAsync(VersionCheckInfo appInfo)
        {
            try
            {
                var stringBuilder = new StringBuilder();
                stringBuilder.Append(appInfo.ServerUrl);
                stringBuilder.Append("pwd=" + appInfo.Password);
                stringBuilder.Append("&brand=" + appInfo.AppBrand);
                stringBuilder.Append("&app=" + appInfo.AppType);
                stringBuilder.Append("&v=" + appInfo.AppVersion);
                stringBuilder.Append("&lang=" + appInfo.AppLanguage);
                stringBuilder.Append("&os=" + _applicationUtils.GetOsName() + _applicationUtils.GetOsVersion());

                // Every space anywhere in the finished URL becomes an underscore. For example, an
                // app language value of "de DE" is sent as "de_DE".
                var url = stringBuilder.Replace(" ", "_").ToString();
                var args = new GetModelArgsBuilder<VersionCheckResponse>().WithUrl(url).Build();
                args.ContentType = "application/json";
                return _httpManager.GetModelAsync<VersionCheckResponse>(args);
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                return Task.FromResult<GetModelResult<VersionCheckResponse>>(null);
            }
        }
    }
}
