/*
 * Adds nothing of its own. Both IBasicHearingAid arguments are forwarded to HiCommandBase.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetSlnfHiCommand : HiCommandBase
    {
        public GetSlnfHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
