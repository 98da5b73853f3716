/*
 * Declares a conversion from a numeric system id to a Platform.
 */
using Foundation.Core.BusinessLayer.DataStructures.Configuration;

namespace Foundation.Core.Contracts
{
    public interface IPlatformParser
    {
        Platform FromSysId(uint sysId);
    }
}
