/*
 * Pairs two IBasicHearingAid instances, which go to HiCommandBase, with a Program. The Program is
 * stored as given, null included, and its property stays settable after construction.
 */
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetTinnitusAvailabilityHiCommand : HiCommandBase
    {
        public GetTinnitusAvailabilityHiCommand(IBasicHearingAid first, IBasicHearingAid second, Program program) : base(first, second)
        {
            Program = program;
        }

        public Program Program { get; set; }
    }
}
