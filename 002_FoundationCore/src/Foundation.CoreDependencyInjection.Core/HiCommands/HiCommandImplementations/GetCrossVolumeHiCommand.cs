/*
 * Carries only the two IBasicHearingAid arguments and passes them unchanged to the HiCommandBase
 * constructor.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetCrossVolumeHiCommand : HiCommandBase
    {
        public GetCrossVolumeHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
