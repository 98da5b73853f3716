namespace Foundation.Core.BusinessLayer.Manager
{
    /// <summary>
    /// An operating-system permission the app asks the user for.
    /// </summary>
    public enum PermissionType
    {
        Location,
        Bluetooth,
        Microphone,
        Storage
    }
}
