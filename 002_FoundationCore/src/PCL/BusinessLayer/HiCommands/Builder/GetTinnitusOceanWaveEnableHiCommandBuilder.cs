using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    /// <summary>
    /// Builder class to create a GetTinnitusOceanWaveEnableHiCommand
    /// </summary>
    public class GetTinnitusOceanWaveEnableHiCommandBuilder
    {
        #region Private members
        /// <summary>
        /// Holds the first hearing aid
        /// </summary>
        private IBasicHearingAid _firstHearingAid;

        /// <summary>
        /// Holds the second hearing aid
        /// </summary>
        private IBasicHearingAid _secondHearingAid;

        /// <summary>
        /// Holds the program
        /// </summary>
        private Program _program;
        #endregion

        #region Public methods
        /// <summary>
        /// Creates a GetTinnitusOceanWaveEnableHiCommand
        /// </summary>
        /// <returns>GetTinnitusOceanWaveEnableHiCommand</returns>
        public GetTinnitusOceanWaveEnableHiCommand Build()
        {
            // Fields are passed unchecked. Unset hearing aids are null, and an unset program keeps
            // its default value. Each call builds a separate command from the same state.
            return new GetTinnitusOceanWaveEnableHiCommand(_firstHearingAid, _secondHearingAid, _program);
        }

        /// <summary>
        /// Sets the monaural hearing aid
        /// </summary>
        /// <param name="hearingAid">The hearing aid</param>
        /// <returns>GetTinnitusOceanWaveEnableHiCommandBuilder</returns>
        public GetTinnitusOceanWaveEnableHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            _firstHearingAid = hearingAid;
            // Clearing the second hearing aid keeps a right side from an earlier ForHearingSystem
            // call out of a monaural command. The last For call wins.
            _secondHearingAid = null;

            return this;
        }

        /// <summary>
        /// Sets the left and right hearing aid
        /// </summary>
        /// <param name="hearingSystem">The hearing system</param>
        /// <returns>GetTinnitusOceanWaveEnableHiCommandBuilder</returns>
        public GetTinnitusOceanWaveEnableHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            // Left becomes the first hearing aid and Right the second. A null hearingSystem throws
            // a NullReferenceException.
            _firstHearingAid = hearingSystem.Left;
            _secondHearingAid = hearingSystem.Right;

            return this;
        }

        /// <summary>
        /// Sets the program to use when getting tinnitus ocean wave enable
        /// </summary>
        /// <param name="program">The program</param>
        /// <returns>GetTinnitusOceanWaveEnableHiCommandBuilder</returns>
        public GetTinnitusOceanWaveEnableHiCommandBuilder ForProgram(Program program)
        {
            // A later call replaces the earlier program.
            _program = program;

            return this;
        }
        #endregion
    }
}
