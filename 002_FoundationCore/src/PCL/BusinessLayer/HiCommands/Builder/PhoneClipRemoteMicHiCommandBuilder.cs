using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    /// <summary>
    /// Builder class to create a PhoneClipRemoteMicHiCommand
    /// </summary>
    public class PhoneClipRemoteMicHiCommandBuilder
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
        /// Holds the phoneClipRemoteMic value
        /// </summary>
        private bool _phoneClipRemoteMicValue;
        #endregion

        #region Public methods
        /// <summary>
        /// Creates a PhoneClipRemoteMicHiCommand
        /// </summary>
        /// <returns>PhoneClipRemoteMicHiCommand</returns>
        public PhoneClipRemoteMicHiCommand Build()
        {
            // Without WithPhoneClipRemoteMicValue the command carries false, the default of bool.
            // Unset hearing aids are null. Each call builds a separate command from the same
            // state.
            return new PhoneClipRemoteMicHiCommand(_firstHearingAid, _secondHearingAid, _phoneClipRemoteMicValue);
        }

        /// <summary>
        /// Sets the monaural hearing aid
        /// </summary>
        /// <param name="hearingAid">The hearing aid</param>
        /// <returns>PhoneClipRemoteMicHiCommandBuilder</returns>
        public PhoneClipRemoteMicHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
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
        /// <returns>PhoneClipRemoteMicHiCommandBuilder</returns>
        public PhoneClipRemoteMicHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            // Left becomes the first hearing aid and Right the second. A null hearingSystem throws
            // a NullReferenceException.
            _firstHearingAid = hearingSystem.Left;
            _secondHearingAid = hearingSystem.Right;

            return this;
        }

        /// <summary>
        /// Sets the value of the phoneClipRemoteMic command
        /// </summary>
        /// <param name="phoneClipRemoteMicValue">The phoneClipRemoteMic value</param>
        /// <returns>PhoneClipRemoteMicHiCommandBuilder</returns>
        public PhoneClipRemoteMicHiCommandBuilder WithPhoneClipRemoteMicValue(bool phoneClipRemoteMicValue)
        {
            _phoneClipRemoteMicValue = phoneClipRemoteMicValue;
            return this;
        }

        #endregion
    }
}
