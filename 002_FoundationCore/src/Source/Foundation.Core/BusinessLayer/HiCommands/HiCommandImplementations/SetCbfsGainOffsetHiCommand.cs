/*
 * Carries a ClassBasedFrequencyOffsetDto alongside the aids. The constructor stores it without any
 * validation.
 */
using Foundation.Core.BusinessLayer.DataStructures.ClassBasedFrequencyShaping;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class SetCbfsGainOffsetHiCommand : HiCommandBase
    {
        #region Constructors

        public SetCbfsGainOffsetHiCommand(
            IBasicHearingAid first,
            IBasicHearingAid second,
            ClassBasedFrequencyOffsetDto classBasedFrequencyOffsetDto)
            : base(first, second)
        {
            FrequencyDto = classBasedFrequencyOffsetDto;
        }

        #endregion

        #region Interface

        /// <summary>
        /// This property is writable, so readers see the latest assignment, which is not
        /// necessarily the constructor argument.
        /// </summary>
        public ClassBasedFrequencyOffsetDto FrequencyDto { get; set; }

        #endregion
    }
}
