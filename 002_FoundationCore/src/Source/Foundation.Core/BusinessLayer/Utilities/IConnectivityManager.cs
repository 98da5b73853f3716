namespace Foundation.Core.BusinessLayer.Utilities
{
    /// <summary>
    /// Interface for Internet Connection Manager.
    /// </summary>
    public interface IConnectivityManager
    {
        /// <summary>
        /// Check if Internet is connected.
        /// </summary>
        /// <returns>returns <c>true</c> if internet is connected, else <c>false</c>.</returns>
        bool IsInternetConnected();
    }
}
