/*
 * Carries nothing but the two IBasicHearingAid arguments, which are passed unchanged to the
 * HiCommandBase constructor.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetNumberOfHearingProgramsHiCommand : HiCommandBase
    {
        public GetNumberOfHearingProgramsHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
