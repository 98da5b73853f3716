/*
 * Picks maximum and medium volume limits, and decides whether an explicit mute is needed, either
 * from a configured firmware version or from a fallback behavior setting. A version set through
 * ConfigureFirmwareVersion takes precedence. Before any version is set, or after
 * ResetConfiguredFirmwareVersion, the value from SetDefaultBehavior decides instead. Both paths
 * reduce to the same two cases, below 6.2 or not, and map them to the same byte constants.
 */
using System;
using Foundation.Core.BusinessLayer.Logger;

namespace Foundation.Core.BusinessLayer.Manager
{
    public class FirmwareVolumeManager : IFirmwareVolumeManager
    {
        /// <summary>
        /// The limits for firmware below 6.2 sit one step above those for 6.2 and up: maximum 16
        /// against 15, medium 8 against 7.
        /// </summary>
        private readonly byte _defaultMaxForFwBelow62 = 16;
        private readonly byte _defaultMaxForFwHigher62 = 15;
        private readonly byte _defaultMedForFwBelow62 = 8;
        private readonly byte _defaultMedForFwHigher62 = 7;

        private Version _firmwareVersion;
        /// <summary>
        /// Read only while _firmwareVersion is null.
        /// </summary>
        private VolumeManagerBehavior _behavior;

        public void ConfigureFirmwareVersion(Version firmwareVersion)
        {
            _firmwareVersion = firmwareVersion;
        }

        public void ResetConfiguredFirmwareVersion()
        {
            _firmwareVersion = null;
        }

        public void SetDefaultBehavior(VolumeManagerBehavior behavior)
        {
            _behavior = behavior;
        }

        public byte GetMaximumVolumeForFirmwareVersion()
        {
            if (_firmwareVersion != null)
                return GetMaximumVolumeForConfiguredFirmware();

            return GetMaximumVolumeForBehavior();
        }

        private byte GetMaximumVolumeForConfiguredFirmware()
        {
            switch (ResolveFirmwareState())
            {
                case FirmwareState.LowerThan_6_2:
                    return _defaultMaxForFwBelow62;
                case FirmwareState.HigherThan_6_2:
                    return _defaultMaxForFwHigher62;
                default:
                    // Not reached, because ResolveFirmwareState returns only the two states
                    // handled above.
                    return 0;
            }
        }

        private byte GetMaximumVolumeForBehavior()
        {
            switch (_behavior)
            {
                case VolumeManagerBehavior.LowerThan_6_2:
                    return _defaultMaxForFwBelow62;
                case VolumeManagerBehavior.HigherThan_6_2:
                    return _defaultMaxForFwHigher62;
                default:
                    // Any behavior value other than the two handled gives 0 as the limit.
                    return 0;
            }
        }

        public byte GetMediumVolumeForFirmwareVersion()
        {
            if (_firmwareVersion != null)
                return GetMedimumVolumeForConfiguredFirmware();

            return GetMedimumVolumeForBehavior();
        }

        private byte GetMedimumVolumeForBehavior()
        {
            switch (_behavior)
            {
                case VolumeManagerBehavior.LowerThan_6_2:
                    return _defaultMedForFwBelow62;
                case VolumeManagerBehavior.HigherThan_6_2:
                    return _defaultMedForFwHigher62;
                default:
                    return 0;
            }
        }

        private byte GetMedimumVolumeForConfiguredFirmware()
        {
            switch (ResolveFirmwareState())
            {
                case FirmwareState.LowerThan_6_2:
                    return _defaultMedForFwBelow62;
                case FirmwareState.HigherThan_6_2:
                    return _defaultMedForFwHigher62;
                default:
                    return 0;
            }
        }

        private FirmwareState ResolveFirmwareState()
        {
            // Only Major and Minor decide, so 6.2.0 and 6.2.9 both count as HigherThan_6_2, while
            // 6.1.9 and any 5.x count as LowerThan_6_2.
            if (_firmwareVersion.Major < 6)
                return FirmwareState.LowerThan_6_2;

            if (_firmwareVersion.Major == 6 && _firmwareVersion.Minor < 2)
                return FirmwareState.LowerThan_6_2;

            return FirmwareState.HigherThan_6_2;
        }

        public bool ExplicitMuteRequired()
        {
            // The cast maps by numeric value, so it relies on VolumeManagerBehavior's members
            // sharing FirmwareState's 0 and 1 order.
            var behavior = _firmwareVersion == null ? (FirmwareState)_behavior : ResolveFirmwareState();

            // For example, a configured 6.1 gives true and 6.2 gives false.
            return behavior == FirmwareState.LowerThan_6_2;
        }

        private enum FirmwareState
        {
            LowerThan_6_2,
            HigherThan_6_2
        }
    }
}
