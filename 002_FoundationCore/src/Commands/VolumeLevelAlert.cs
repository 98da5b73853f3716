namespace Foundation.Core.BusinessLayer.Commands
{
    /// <summary>
    /// Alert levels Low at 0 and High at 1; Low is the default.
    /// </summary>
    public enum VolumeLevelAlert
    {
        Low,
        High
    }
}
