/*
 * Carries an ear side and an interval byte. Both are fixed at construction and exposed through
 * get-only properties.
 */
using Foundation.Core.BusinessLayer.Configuration;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class LowBatteryIntervalHiCommand : HiCommandBase
    {
        public byte Interval { get; }

        public LowBatteryIntervalHiCommand(Channel highestChannel, EnumEarSide earSide, byte interval) : base(earSide)
        {
            Interval = interval;
        }
    }
}
