using System;

namespace Foundation.Core.BusinessLayer.Manager
{
    /// <summary>
    /// Picks the volume range of the hearing aids from their firmware version (below or from 6.2),
    /// or from the default behavior while no firmware version is configured.
    /// </summary>
    public interface IFirmwareVolumeManager
    {
        void ConfigureFirmwareVersion(Version firmwareVersion);

        void ResetConfiguredFirmwareVersion();

        void SetDefaultBehavior(VolumeManagerBehavior behavior);

        byte GetMaximumVolumeForFirmwareVersion();

        byte GetMediumVolumeForFirmwareVersion();

        bool ExplicitMuteRequired();
    }
}
