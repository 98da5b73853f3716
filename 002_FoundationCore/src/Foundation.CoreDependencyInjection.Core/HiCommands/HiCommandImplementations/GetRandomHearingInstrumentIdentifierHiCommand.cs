/*
 * Carries no data beyond the two IBasicHearingAid arguments, which pass unchanged to the
 * HiCommandBase constructor.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetRandomHearingInstrumentIdentifierHiCommand : HiCommandBase
    {
        public GetRandomHearingInstrumentIdentifierHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
