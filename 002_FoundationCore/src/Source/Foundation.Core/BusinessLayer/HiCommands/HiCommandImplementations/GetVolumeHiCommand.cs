/*
 * Carries no payload, so only its runtime type and the Left and Right aids set by the base
 * constructor describe it.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetVolumeHiCommand: HiCommandBase
    {
        #region Constructors

        public GetVolumeHiCommand(IBasicHearingAid first, IBasicHearingAid second)
            : base(first, second)
        {
        }

        #endregion
    }
}
