namespace Foundation.Api
{
    public class Constants
    {
        public class Product
        {
            public const string AppProductId = "com.jalnoza.boom3dwindweb";
            public const string KeyProductId = "com.jalnoza.boom3dwindkey";
        }
    }
}
