namespace Foundation.Core.BusinessLayer.Utilities
{
    /// <summary>
    /// The firmware version check the foundation registers; no member of it is called yet
    /// (the comparison itself is <see cref="FirmwareVersion.VersionChecker"/>).
    /// </summary>
    public interface IFirmwareVersionCheck
    {
    }

    /// <summary>
    /// Has no members, like the interface it implements.
    /// </summary>
    public class FirmwareVersionCheck : IFirmwareVersionCheck
    {
    }
}
