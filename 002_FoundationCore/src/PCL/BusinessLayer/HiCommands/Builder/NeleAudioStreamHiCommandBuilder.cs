using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    /// <summary>
    /// Builder class to create a NeleAudioStreamHiCommand
    /// </summary>
    public class NeleAudioStreamHiCommandBuilder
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
        /// Holds the neleAudioStream value
        /// </summary>
        private bool _neleAudioStreamValue;
        #endregion

        #region Public methods
        /// <summary>
        /// Creates a NeleAudioStreamHiCommand
        /// </summary>
        /// <returns>NeleAudioStreamHiCommand</returns>
        public NeleAudioStreamHiCommand Build()
        {
            // Without WithNeleAudioStreamValue the command carries false, the default of bool.
            // Unset hearing aids are null. Each call builds a separate command from the same
            // state.
            return new NeleAudioStreamHiCommand(_firstHearingAid, _secondHearingAid, _neleAudioStreamValue);
        }

        /// <summary>
        /// Sets the monaural hearing aid
        /// </summary>
        /// <param name="hearingAid">The hearing aid</param>
        /// <returns>NeleAudioStreamHiCommandBuilder</returns>
        public NeleAudioStreamHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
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
        /// <returns>NeleAudioStreamHiCommandBuilder</returns>
        public NeleAudioStreamHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            // Left becomes the first hearing aid and Right the second. A null hearingSystem throws
            // a NullReferenceException.
            _firstHearingAid = hearingSystem.Left;
            _secondHearingAid = hearingSystem.Right;

            return this;
        }

        /// <summary>
        /// Sets the value of the neleAudioStream command
        /// </summary>
        /// <param name="neleAudioStreamValue">The neleAudioStream value</param>
        /// <returns>NeleAudioStreamHiCommandBuilder</returns>
        public NeleAudioStreamHiCommandBuilder WithNeleAudioStreamValue(bool neleAudioStreamValue)
        {
            _neleAudioStreamValue = neleAudioStreamValue;
            return this;
        }

        #endregion
    }
}
