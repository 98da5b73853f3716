using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    /// <summary>
    /// Builder class to create a micMuteHiCommand
    /// </summary>
    public class MicMuteHiCommandBuilder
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
        /// Holds the micMute value
        /// </summary>
        private bool _micMuteValue;
        #endregion

        #region Public methods
        /// <summary>
        /// Creates a MicMuteHiCommand
        /// </summary>
        /// <returns>MicMuteHiCommand</returns>
        public MicMuteHiCommand Build()
        {
            // Without WithMicMuteValue the command carries false, the default of bool. Unset
            // hearing aids are null. Each call builds a separate command.
            return new MicMuteHiCommand(_firstHearingAid, _secondHearingAid, _micMuteValue);
        }

        /// <summary>
        /// Sets the monaural hearing aid
        /// </summary>
        /// <param name="hearingAid">The hearing aid</param>
        /// <returns>MicMuteHiCommandBuilder</returns>
        public MicMuteHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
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
        /// <returns>MicMuteHiCommandBuilder</returns>
        public MicMuteHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            // Left becomes the first hearing aid and Right the second. A null hearingSystem throws
            // a NullReferenceException.
            _firstHearingAid = hearingSystem.Left;
            _secondHearingAid = hearingSystem.Right;

            return this;
        }

        /// <summary>
        /// Sets the value of the micMute command
        /// </summary>
        /// <param name="micMuteValue">The micMute value</param>
        /// <returns>MicMuteHiCommandBuilder</returns>
        public MicMuteHiCommandBuilder WithMicMuteValue(bool micMuteValue)
        {
            _micMuteValue = micMuteValue;
            return this;
        }

        #endregion
    }
}
