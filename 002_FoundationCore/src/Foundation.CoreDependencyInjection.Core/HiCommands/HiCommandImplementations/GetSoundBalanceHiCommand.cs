/*
 * Adds no fields to HiCommandBase. Its constructor just forwards both IBasicHearingAid instances.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetSoundBalanceHiCommand : HiCommandBase
    {
        public GetSoundBalanceHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
