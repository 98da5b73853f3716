/*
 * Has no extra fields. Passing one aid and null is allowed; the side without an aid then stays
 * null.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetWlsBinauralSyncEnableHiCommand : HiCommandBase
    {
        #region Constructors

        public GetWlsBinauralSyncEnableHiCommand(IBasicHearingAid first, IBasicHearingAid second)
            : base(first, second)
        {
        }

        #endregion
    }
}
