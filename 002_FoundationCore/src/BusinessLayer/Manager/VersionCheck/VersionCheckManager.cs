namespace Foundation.Core.BusinessLayer.Manager.VersionCheck
{
    using System;
    using System.Text;
    using System.Threading.Tasks;
    using Foundation.Core.BusinessLayer.HttpManager;
    using Foundation.Core.BusinessLayer.Logger;
    using Foundation.Core.BusinessLayer.Utilities;
    

    public class VersionCheckManager : IVersionCheckManager
    {
        private readonly ApplicationUtilsBase _applicationUtils;
        private readonly IHttpManager _httpManager;

        public VersionCheckManager(ApplicationUtilsBase applicationUtils, IHttpManager httpManager)
        {
            _applicationUtils = applicationUtils;
            _httpManager = httpManager;
        }

        public async Task<VersionCheckResponse> PerformVersionStatusCheck(VersionCheckInfo appInfo)
        {
            try
            {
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
