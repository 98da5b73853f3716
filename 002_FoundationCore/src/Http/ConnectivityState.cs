/*
 * None is 0, so a default value is neither Online nor Offline.
 */
namespace Foundation.Core.BusinessLayer.Http
{
    public enum ConnectivityState
    {
        None = 0,
        Online,
        Offline
    }
}
