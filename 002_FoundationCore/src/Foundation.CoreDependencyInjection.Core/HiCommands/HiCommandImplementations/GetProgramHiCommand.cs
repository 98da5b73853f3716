/*
 * Adds nothing to HiCommandBase. Its constructor forwards the two IBasicHearingAid arguments.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetProgramHiCommand : HiCommandBase
    {
        public GetProgramHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
