/*
 * Builds a BondedDeviceAccessHiCommand from a target (one aid, or a system's left and right aids)
 * and two raw bytes, a request type and a device handle, set through chained setters that return
 * this builder. Build passes the bytes on unchanged, and each stays 0 if its setter is never
 * called.
 */
namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
    using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

    public class BondedDeviceAccessHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;
        private IBasicHearingAid _secondHearingAid;

        private byte _requestType;
        private byte _deviceHandle;

        /// <summary>
        /// Build leaves the builder's state untouched, so calling it again yields a command with
        /// the same values.
        /// </summary>
        public BondedDeviceAccessHiCommand Build()
        {
            return new BondedDeviceAccessHiCommand(_firstHearingAid, _secondHearingAid, _requestType, _deviceHandle);
        }

        public BondedDeviceAccessHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            _firstHearingAid = hearingAid;
            _secondHearingAid = null;
            return this;
        }

        public BondedDeviceAccessHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            _firstHearingAid = hearingSystem.Left;
            _secondHearingAid = hearingSystem.Right;
            return this;
        }

        public BondedDeviceAccessHiCommandBuilder WithRequestType(byte requestType)
        {
            _requestType = requestType;
            return this;
        }

        public BondedDeviceAccessHiCommandBuilder WithDeviceHandle(byte deviceHandle)
        {
            _deviceHandle = deviceHandle;
            return this;
        }
    }
}
