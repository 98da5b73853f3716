using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.DataStructures.Tinnitus;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    /// <summary>
    /// Builder class to create a GetTinnitusChannelGainHiCommand
    /// </summary>
    public class GetTinnitusChannelGainHiCommandBuilder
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

        /// <summary>
        /// Holds the TinnitusChannelGain
        /// </summary>
        private TinnitusChannelGain _tinnitusChannelGain;
        #endregion

        #region Public methods
        /// <summary>
        /// Creates a GetTinnitusChannelGainHiCommand
        /// </summary>
        /// <returns>GetTinnitusChannelGainHiCommand</returns>
        public GetTinnitusChannelGainHiCommand Build()
        {
            // If no gain object was given, or null was passed, a new TinnitusChannelGain is
            // created and stored back in the field. Later Build calls on this builder then hand
            // that same instance to every command instead of a fresh one each time.
            _tinnitusChannelGain = _tinnitusChannelGain ?? new TinnitusChannelGain();

            // The program is passed without a check. Without ForProgram it stays at its default
            // value, as do the hearing aids without a For call.
            return new GetTinnitusChannelGainHiCommand(_firstHearingAid, _secondHearingAid, _program, _tinnitusChannelGain);
        }

        /// <summary>
        /// Sets the monaural hearing aid
        /// </summary>
        /// <param name="hearingAid">The hearing aid</param>
        /// <returns>GetTinnitusChannelGainHiCommandBuilder</returns>
        public GetTinnitusChannelGainHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            _firstHearingAid = hearingAid;
            // Clearing the second hearing aid drops a right side left over from an earlier
            // ForHearingSystem call. The last For call decides the targets.
            _secondHearingAid = null;

            return this;
        }

        /// <summary>
        /// Sets the left and right hearing aid
        /// </summary>
        /// <param name="hearingSystem">The hearing system</param>
        /// <returns>GetTinnitusChannelGainHiCommandBuilder</returns>
        public GetTinnitusChannelGainHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            // Left is always mapped to the first hearing aid and Right to the second. A null
            // hearingSystem throws a NullReferenceException.
            _firstHearingAid = hearingSystem.Left;
            _secondHearingAid = hearingSystem.Right;

            return this;
        }

        /// <summary>
        /// Sets the program to use when getting tinnitus channel gain
        /// </summary>
        /// <param name="program">The program</param>
        /// <returns>GetTinnitusChannelGainHiCommandBuilder</returns>
        public GetTinnitusChannelGainHiCommandBuilder ForProgram(Program program)
        {
            _program = program;

            return this;
        }

        /// <summary>
        /// Takes the TinnitusChannelGain to be used by the command
        /// </summary>
        /// <param name="tinnitusChannelGain">The TinnitusChannelGain to use</param>
        /// <returns>GetTinnitusChannelGainHiCommandBuilder</returns>
        public GetTinnitusChannelGainHiCommandBuilder WithTinnitusChannelGainDto(TinnitusChannelGain tinnitusChannelGain)
        {
            // Null is accepted here, and Build then falls back to a new default
            // TinnitusChannelGain.
            _tinnitusChannelGain = tinnitusChannelGain;
            return this;
        }

        #endregion
    }
}
