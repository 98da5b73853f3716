/*
 * Adds no fields to HiCommandBase. Its constructor just forwards both IBasicHearingAid arguments
 * to the base.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetFapiProtocolVersionHiCommand : HiCommandBase
    {
        public GetFapiProtocolVersionHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
