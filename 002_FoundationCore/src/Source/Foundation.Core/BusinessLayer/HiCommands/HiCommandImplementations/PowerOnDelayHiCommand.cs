/*
 * Pairs the aids with a PowerOnDelay value that the constructor stores unchanged. The get-only
 * DelayValue property exposes it for the rest of the object's life.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class PowerOnDelayHiCommand : HiCommandBase
    {
        #region Constructors

        public PowerOnDelayHiCommand(IBasicHearingAid first, IBasicHearingAid second, PowerOnDelay delayValue)
            : base(first, second)
        {
            DelayValue = delayValue;
        }

        #endregion

        #region Interface

        public PowerOnDelay DelayValue { get; }

        #endregion
    }
}
