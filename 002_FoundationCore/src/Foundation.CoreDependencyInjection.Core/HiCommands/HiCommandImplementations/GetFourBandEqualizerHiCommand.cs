/*
 * Adds nothing to HiCommandBase. Its constructor only forwards the two IBasicHearingAid instances.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetFourBandEqualizerHiCommand : HiCommandBase
    {
        public GetFourBandEqualizerHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
