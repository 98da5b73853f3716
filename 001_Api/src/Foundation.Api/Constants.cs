namespace Foundation.Api
{
    public class Constants
    {
        // The app's identity towards the account server (settings of the app, not secrets).
        public const string SecretKey = "<SECRET_KEY>";
        /// <summary>
        /// AppId is defined as the app product ID, so changing AppProductId also changes the ID
        /// sent as AppId.
        /// </summary>
        public const string AppId = Product.AppProductId;
        public const string Platform = "windows";
        public const string Source = "win";

        public class Product
        {
            public const string AppProductId = "com.jalnoza.boom3dwindweb";
            public const string KeyProductId = "com.jalnoza.boom3dwindkey";
        }
    }
}
