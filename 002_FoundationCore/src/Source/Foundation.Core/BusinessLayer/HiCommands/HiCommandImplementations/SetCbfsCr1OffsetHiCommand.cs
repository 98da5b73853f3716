/*
 * Carries a ClassBasedFrequencyOffsetDto for the aids, assigned in the constructor without checks.
 */
using Foundation.Core.BusinessLayer.DataStructures.ClassBasedFrequencyShaping;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class SetCbfsCr1OffsetHiCommand : HiCommandBase
    {
        #region Constructors

        public SetCbfsCr1OffsetHiCommand(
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
        /// Unlike most commands here, FrequencyDto has a public setter, so the payload can be
        /// replaced after construction.
        /// </summary>
        public ClassBasedFrequencyOffsetDto FrequencyDto { get; set; }

        #endregion
    }
}
