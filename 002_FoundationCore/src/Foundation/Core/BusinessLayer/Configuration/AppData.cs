using Foundation.Core.Models;

namespace Foundation.Core.BusinessLayer.Configuration
{
    /// <summary>
    /// <para> AppData is to hold all environment related data that is de-coupled from the core code </para>
    /// <para> To avoid breaking any current code dependencies, dont move any existing variables - just add new ones </para>
    /// </summary>
    public static class AppData
    {
        /// <summary>
        /// Static members are shared across the whole process, and each reads as its default (null,
        /// 0 or false) until assigned.
        /// </summary>
        [System.Obsolete("Use EnvironmentProvider.EnvironmentInfo.OperatingSystem - this implementation will be removed by 2020/09")]
        public static OperatingSystem OperatingSystem { get; set; }

        [System.Obsolete("Move to RTA if required as not used in Foundation. - this implementation will be removed by 2020/09")]
        public static Brand Brand { get; set; }

        /// <summary>
        /// Held as object, so callers must cast back to whatever type they stored.
        /// </summary>
        public static object ApplicationContext { get; set; }

        public static object ActivityContext { get; set; }

        public static int AppIcon { get; set; }

        /// <summary>
        /// Until assigned, this holds the zero value of EnumApplication.
        /// </summary>
        public static EnumApplication ApplicationName { get; set; }

        [System.Obsolete("Move to RTA if required as not used in Foundation. - this implementation will be removed by 2020/09")]
        public static EnumBrand ApplicationBrand { get; set; }

        /// <summary>
        /// Path to the log file.
        /// </summary>
        /// <value>Path to log file.</value>
        [System.Obsolete("Move to RTA if required as not used in Foundation. - this implementation will be removed by 2020/09")]
        public static string LogFilePath { get; set; }

        /// <summary>
        /// Path to database.
        /// </summary>
        /// <value>Path to the database.</value>
        [System.Obsolete("Move to RTA if required as not used in Foundation. - this implementation will be removed by 2020/09")]
        public static string DbPath { get; set; }

        /// <summary>
        /// Gets or sets the password for the database.
        /// </summary>
        /// <value>The password to the database.</value>
        [System.Obsolete("Move to RTA if required as not used in Foundation. - this implementation will be removed by 2020/09")]
        public static string DbPassword { get; set; }

        /// <summary>
        /// Gets or sets the is app updated.
        /// </summary>
        /// <value><c>true</c> if is app updated; otherwise, <c>false</c>.</value>
        [System.Obsolete("Move to RTA if required as not used in Foundation. - this implementation will be removed by 2020/09")]
        public static bool IsAppUpdated { get; set; }

        [System.Obsolete("Move to RTA if required as not used in Foundation. - this implementation will be removed by 2020/09")]
        public static bool IsMockModeEnabled { get; set; }
    }
}
