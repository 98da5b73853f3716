// Stand-in for the Microsoft.AppCenter SDK (analytics and crash reporting service; the package is not served here).
// It keeps what the app hands it in memory and sends nothing anywhere.
namespace Microsoft.AppCenter
{
    using System;

    public static class AppCenter
    {
        public static string AppSecret { get; private set; }

        public static Type[] Services { get; private set; } = Array.Empty<Type>();

        public static void Start(string appSecret, params Type[] services)
        {
            AppSecret = appSecret;
            Services = services ?? Array.Empty<Type>();
        }
    }
}
