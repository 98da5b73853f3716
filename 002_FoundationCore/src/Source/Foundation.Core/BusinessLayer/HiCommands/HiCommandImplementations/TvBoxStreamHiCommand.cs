/*
 * Holds a TvBoxEnabledState flag for the aids. One flag applies to the whole command, and it stays
 * as the constructor set it because the property has no setter.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class TvBoxStreamHiCommand : HiCommandBase
    {
        #region Constructors

        public TvBoxStreamHiCommand(
            IBasicHearingAid first,
            IBasicHearingAid second,
            bool tvBoxEnabledState)
            : base(first, second)
        {
            TvBoxEnabledState = tvBoxEnabledState;
        }

        #endregion

        #region Interface

        public bool TvBoxEnabledState { get; }

        #endregion
    }
}
