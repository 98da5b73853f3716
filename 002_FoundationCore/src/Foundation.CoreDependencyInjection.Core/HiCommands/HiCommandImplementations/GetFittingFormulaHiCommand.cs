/*
 * Carries no payload. Both IBasicHearingAid arguments go unchanged to the HiCommandBase
 * constructor.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetFittingFormulaHiCommand : HiCommandBase
    {
        public GetFittingFormulaHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
