/*
 * Carries only the two IBasicHearingAid arguments, handed unchanged to the HiCommandBase
 * constructor.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetSoftwareRevisionHiCommand : HiCommandBase
    {
        public GetSoftwareRevisionHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
