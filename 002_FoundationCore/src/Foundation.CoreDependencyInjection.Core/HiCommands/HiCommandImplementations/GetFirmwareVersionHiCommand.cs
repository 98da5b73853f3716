using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    /// <summary>
    /// Carries only the two IBasicHearingAid arguments, forwarded unchanged to the HiCommandBase
    /// constructor.
    /// </summary>
    public class GetFirmwareVersionHiCommand : HiCommandBase
    {
        public GetFirmwareVersionHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
        {
        }
    }
}
