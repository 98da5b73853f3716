/*
 * Carries a request-type byte and a device-handle byte alongside the two hearing aids. Both are
 * stored unchanged and read back through get-only properties.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class BondedDeviceAccessHiCommand : HiCommandBase
    {
        public byte RequestType { get; }

        public byte DeviceHandle { get; }

        public BondedDeviceAccessHiCommand(
            IBasicHearingAid first,
            IBasicHearingAid second,
            byte requestType,
            byte deviceHandle) : base(
            first,
            second)
        {
            RequestType = requestType;
            DeviceHandle = deviceHandle;
        }
    }
}
