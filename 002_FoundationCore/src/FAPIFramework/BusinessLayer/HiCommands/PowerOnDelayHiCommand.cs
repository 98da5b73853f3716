/*
 * Carries an ear side and a PowerOnDelay value. Both are fixed at construction, so a different
 * delay needs a new command.
 */
using Foundation.Core.BusinessLayer.Commands;
using Foundation.Core.BusinessLayer.Configuration;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class PowerOnDelayHiCommand : HiCommandBase
    {
        public PowerOnDelay DelayValue { get; }

        public PowerOnDelayHiCommand(Channel highestChannel, EnumEarSide earSide, PowerOnDelay delayValue) : base(earSide)
        {
            DelayValue = delayValue;
        }
    }
}
