/*
 * Holds an Availability flag and a Program with the aids. Either aid argument may be null; a null
 * argument is skipped, which leaves one of Left or Right null.
 */
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class SetTinnitusOceanWaveSyncHiCommand : HiCommandBase
    {
        #region Constructors

        public SetTinnitusOceanWaveSyncHiCommand(IBasicHearingAid first, IBasicHearingAid second, bool availability, Program program)
            : base(first, second)
        {
            Availability = availability;
            Program = program;
        }

        #endregion

        #region Interface

        public bool Availability { get; }

        public Program Program { get; }

        #endregion
    }
}
