/*
 * Adds no state to HiCommandBase. Its constructor forwards the two IBasicHearingAid instances it
 * receives.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetFapiServiceCountHiCommand : HiCommandBase
    {
        public GetFapiServiceCountHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
