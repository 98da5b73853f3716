/*
 * Maps a numeric system id to its Platform. 0x13 and 0x14 both mean D10, and any id without a
 * case, such as 0x10, throws UnknownSysIdException instead of returning a default.
 */
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.Contracts;
using Foundation.Core.Internals.Exceptions;
using Foundation.Core.Models;

namespace Foundation.Core.Internals.Parser
{
    internal class PlatformParser : IPlatformParser
    {
        public Platform FromSysId(uint sysId)
        {
            switch (sysId)
            {
                case 0x0F:
                    return Platform.D8;
                case 0x11:
                    return Platform.D9;
                case 0x12:
                    return Platform.D9Plus;
                case 0x13:
                case 0x14:
                    return Platform.D10;
                case 0x15:
                    return Platform.D11;
                case 0x16:
                    return Platform.D12;
                default:
                    throw new UnknownSysIdException(sysId);
            }
        }
    }
}
