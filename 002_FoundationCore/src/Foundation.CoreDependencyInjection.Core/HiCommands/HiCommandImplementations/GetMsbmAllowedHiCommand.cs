/*
 * Adds nothing to HiCommandBase. Its constructor just passes on the two IBasicHearingAid
 * arguments.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetMsbmAllowedHiCommand : HiCommandBase
    {
        public GetMsbmAllowedHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
