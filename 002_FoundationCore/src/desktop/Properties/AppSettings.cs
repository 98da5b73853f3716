namespace Foundation.Core
{
    /// <summary>
    /// The base URLs of the servers the app's APIs call (account, pricing, radio, app, remote config, Microsoft identity and Store).
    /// </summary>
    public class AppSettings : PropertyStore
    {
        public string AccountApiUrl { get => Get(""); set => Set(value); }

        public string PricingApiUrl { get => Get(""); set => Set(value); }

        public string RadioApiUrl { get => Get(""); set => Set(value); }

        public string AppApiUrl { get => Get(""); set => Set(value); }

        public string RemoteConfigUrl { get => Get(""); set => Set(value); }

        public string MicrosoftLoginUrl { get => Get("https://login.microsoftonline.com"); set => Set(value); }

        public string MicrosoftStoreUrl { get => Get("https://collections.mp.microsoft.com"); set => Set(value); }
    }
}
