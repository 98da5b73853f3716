namespace Foundation.Core.BusinessLayer.Commands
{
    /// <summary>
    /// BLE operation kinds Read, Write, Notify and Indicate, numbered 0 to 3.
    /// </summary>
    public enum EnumBleOperation
    {
        Read,
        Write,
        Notify,
        Indicate
    }
}
