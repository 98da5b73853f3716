/*
 * Carries only the two IBasicHearingAid arguments, forwarded unchanged to the HiCommandBase
 * constructor.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetSystemOperationTimeHiCommand : HiCommandBase
    {
        public GetSystemOperationTimeHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
