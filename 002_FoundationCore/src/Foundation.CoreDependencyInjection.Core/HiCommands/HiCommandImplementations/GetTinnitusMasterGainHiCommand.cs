/*
 * Pairs two IBasicHearingAid instances, which go to HiCommandBase, with a Program. The Program is
 * stored in a get-only property, so it is fixed after construction.
 */
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetTinnitusMasterGainHiCommand : HiCommandBase
    {
        public GetTinnitusMasterGainHiCommand(IBasicHearingAid first, IBasicHearingAid second, Program program) : base(first, second)
        {
            Program = program;
        }

        public Program Program { get; }
    }
}
