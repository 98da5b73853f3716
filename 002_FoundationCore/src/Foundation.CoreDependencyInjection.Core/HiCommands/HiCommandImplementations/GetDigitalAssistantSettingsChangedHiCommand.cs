/*
 * Adds no state to HiCommandBase. Its constructor only forwards the two IBasicHearingAid instances
 * it receives.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetDigitalAssistantSettingsChangedHiCommand : HiCommandBase
    {
        public GetDigitalAssistantSettingsChangedHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
