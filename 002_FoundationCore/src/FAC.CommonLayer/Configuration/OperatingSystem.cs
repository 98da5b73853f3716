namespace Foundation.Core.BusinessLayer.Configuration
{
    /// <summary>
    /// Supported operating systems
    /// </summary>
    public enum OperatingSystem
    {
        /// <summary>
        /// Android is 0, so an unset field reads as Android.
        /// </summary>
        Android = 0,
        iOS = 1,
    }
}
