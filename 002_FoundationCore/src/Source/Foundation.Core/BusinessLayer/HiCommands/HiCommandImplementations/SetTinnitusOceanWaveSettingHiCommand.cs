/*
 * Pairs a Program with a TinnitusOceanWaveSetting for the aid pair, taking Program first in the
 * constructor. The aids reach Left and Right through the base class.
 */
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.DataStructures.Tinnitus;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class SetTinnitusOceanWaveSettingHiCommand : HiCommandBase
    {
        #region Constructors

        public SetTinnitusOceanWaveSettingHiCommand(
            IBasicHearingAid first,
            IBasicHearingAid second,
            Program program,
            TinnitusOceanWaveSetting oceanWaveSetting)
            : base(first, second)
        {
            Program = program;
            OceanWaveSetting = oceanWaveSetting;
        }

        #endregion

        #region Interface

        public Program Program { get; }

        /// <summary>
        /// Get-only like Program, so both values stay as passed to the constructor.
        /// </summary>
        public TinnitusOceanWaveSetting OceanWaveSetting { get; }

        #endregion
    }
}
