using System;

namespace Foundation.Core.BusinessLayer.Manager
{
    /// <summary>
    /// Network Data Fetcher utility.
    /// </summary>
    public interface INetworkDataFetcher
    {
        /// <summary>
        /// Retrieve the Network data.
        /// </summary>
        /// <param name="uri">Uri of resource.</param>
        /// <returns>Network data.</returns>
        string Retrieve(Uri uri);
    }
}
