namespace Foundation.Core.BusinessLayer.Manager
{
    /// <summary>
    /// The firmware behavior <see cref="FirmwareVolumeManager"/> assumes while no firmware version is configured.
    /// Same order as its firmware state, which it is cast to.
    /// </summary>
    public enum VolumeManagerBehavior
    {
        LowerThan_6_2,
        HigherThan_6_2
    }
}
