/*
 * Carries a StandByEnabledStatus flag and a SoundIndicator for the aids. Both are stored after the
 * base constructor sorts the aids by Side, and neither can be changed afterwards because neither
 * property has a setter.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class StandByHiCommand : HiCommandBase
    {
        #region Constructors

        public StandByHiCommand(
            IBasicHearingAid first,
            IBasicHearingAid second,
            bool standByEnabledStatus,
            SoundIndicator soundIndicator)
            : base(first, second)
        {
            StandByEnabledStatus = standByEnabledStatus;
            SoundIndicator = soundIndicator;
        }

        #endregion

        #region Interface

        public bool StandByEnabledStatus { get; }

        public SoundIndicator SoundIndicator { get; }

        #endregion
    }
}
