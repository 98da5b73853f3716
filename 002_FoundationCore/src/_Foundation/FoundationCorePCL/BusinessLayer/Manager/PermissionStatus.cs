namespace Foundation.Core.BusinessLayer.Manager
{
    /// <summary>
    /// The answer of the operating system to a permission request.
    /// </summary>
    public enum PermissionStatus
    {
        Unknown,
        Denied,
        Granted
    }
}
