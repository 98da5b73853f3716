/*
 * Abstracts connectivity checks, which HttpManager makes before each request, and string downloads
 * from a URI.
 */
using System;

namespace Foundation.Core.BusinessLayer.Utilities
{
    public interface INetworkAdapter
    {
        bool IsInternetConnected();
        string DownloadString(Uri uri);
    }
}
