/*
 * Carries an ear side, a request type byte and a device handle byte. All three are read-only once
 * constructed.
 */
using Foundation.Core.BusinessLayer.Configuration;


namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class BondedDeviceAccessHiCommand : HiCommandBase
    {
        public byte RequestType { get; }

        public byte DeviceHandle { get; }

        public BondedDeviceAccessHiCommand(Channel highestChannel, EnumEarSide earSide,byte requestType, byte deviceHandle) : base(earSide)
        {
            RequestType = requestType;
            DeviceHandle = deviceHandle;
        }
    }
}
