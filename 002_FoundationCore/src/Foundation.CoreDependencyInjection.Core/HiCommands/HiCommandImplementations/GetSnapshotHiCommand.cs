/*
 * Has no payload. The two IBasicHearingAid instances go straight to HiCommandBase.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetSnapshotHiCommand : HiCommandBase
    {
        public GetSnapshotHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
