/*
 * Carries a one-byte Interval, so its type limits the value to 0 through 255. The base constructor
 * places the aids by side.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class LowBatteryIntervalHiCommand : HiCommandBase
    {
        #region Constructors

        public LowBatteryIntervalHiCommand(IBasicHearingAid first, IBasicHearingAid second, byte interval)
            : base(first, second)
        {
            Interval = interval;
        }

        #endregion

        #region Interface

        public byte Interval { get; }

        #endregion
    }
}
