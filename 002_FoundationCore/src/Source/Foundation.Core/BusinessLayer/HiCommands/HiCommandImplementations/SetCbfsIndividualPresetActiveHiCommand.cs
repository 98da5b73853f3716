/*
 * Holds an ActiveState flag for the aids. The flag starts as the constructor argument, but its
 * public setter allows it to be changed later.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class SetCbfsIndividualPresetActiveHiCommand : HiCommandBase
    {
        #region Constructors

        public SetCbfsIndividualPresetActiveHiCommand(
            IBasicHearingAid first,
            IBasicHearingAid second,
            bool activeState)
            : base(first, second)
        {
            ActiveState = activeState;
        }

        #endregion

        #region Interface

        public bool ActiveState { get; set; }

        #endregion
    }
}
