namespace Foundation.Core.Models
{
    /// <summary>
    /// Stand-by mode information class.
    /// Stand-by mode is event controlled on the device.
    /// </summary>
    public class StandBy
    {
        /// <summary>
        /// After construction, IsInStandby can change only inside this assembly.
        /// </summary>
        public bool IsInStandby { get; internal set; }

        public StandBy(bool isInStandby)
        {
            IsInStandby = isInStandby;
        }
    }
}
