using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    /// <summary>
    /// Builder class to create a PlaySystemSoundsHiCommand
    /// </summary>
    public class PlaySystemSoundsHiCommandBuilder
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
        /// Holds the playSystemSounds value
        /// </summary>
        private byte _playSystemSoundsValue;
        #endregion

        #region Public methods
        /// <summary>
        /// Creates a PlaySystemSoundsHiCommand
        /// </summary>
        /// <returns>PlaySystemSoundsHiCommand</returns>
        public PlaySystemSoundsHiCommand Build()
        {
            // Without WithPlaySystemSoundsValue the value sent is 0, the default of byte. Unset
            // hearing aids are null. Each call builds a separate command.
            return new PlaySystemSoundsHiCommand(_firstHearingAid, _secondHearingAid, _playSystemSoundsValue);
        }

        /// <summary>
        /// Sets the monaural hearing aid
        /// </summary>
        /// <param name="hearingAid">The hearing aid</param>
        /// <returns>PlaySystemSoundsHiCommandBuilder</returns>
        public PlaySystemSoundsHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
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
        /// <returns>PlaySystemSoundsHiCommandBuilder</returns>
        public PlaySystemSoundsHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            // Left becomes the first hearing aid and Right the second. A null hearingSystem throws
            // a NullReferenceException.
            _firstHearingAid = hearingSystem.Left;
            _secondHearingAid = hearingSystem.Right;

            return this;
        }

        /// <summary>
        /// Sets the value of the playSystemSounds command
        /// </summary>
        /// <param name="playSystemSoundsValue">The playSystemSounds value</param>
        /// <returns>PlaySystemSoundsHiCommandBuilder</returns>
        public PlaySystemSoundsHiCommandBuilder WithPlaySystemSoundsValue(byte playSystemSoundsValue)
        {
            // Any byte from 0 to 255 is stored without a range check.
            _playSystemSoundsValue = playSystemSoundsValue;
            return this;
        }

        #endregion
    }
}
