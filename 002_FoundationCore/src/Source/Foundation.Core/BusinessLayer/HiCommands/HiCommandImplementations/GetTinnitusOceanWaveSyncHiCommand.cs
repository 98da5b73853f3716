/*
 * Holds a Program alongside the aid pair. Program has no setter, so the value chosen at
 * construction is the one every reader sees.
 */
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetTinnitusOceanWaveSyncHiCommand : HiCommandBase
    {
        #region Constructors

        public GetTinnitusOceanWaveSyncHiCommand(IBasicHearingAid first, IBasicHearingAid second, Program program)
            : base(first, second)
        {
            Program = program;
        }

        #endregion

        #region Interface

        public Program Program { get; }

        #endregion
    }
}
