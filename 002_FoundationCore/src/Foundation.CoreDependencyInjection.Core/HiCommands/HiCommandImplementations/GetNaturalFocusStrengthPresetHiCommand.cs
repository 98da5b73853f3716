/*
 * Adds no payload to HiCommandBase. Its constructor only forwards the two IBasicHearingAid
 * arguments it receives.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetNaturalFocusStrengthPresetHiCommand : HiCommandBase
    {
        public GetNaturalFocusStrengthPresetHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
