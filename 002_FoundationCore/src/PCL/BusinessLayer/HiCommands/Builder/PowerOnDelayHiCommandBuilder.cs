using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    /// <summary>
    /// Builder class to create a PowerOnDelayHiCommand
    /// </summary>
    public class PowerOnDelayHiCommandBuilder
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
        /// Holds the powerOnDelay value
        /// </summary>
        private PowerOnDelay _powerOnDelayValue;
        #endregion

        #region Public methods
        /// <summary>
        /// Creates a PowerOnDelayHiCommand
        /// </summary>
        /// <returns>PowerOnDelayHiCommand</returns>
        public PowerOnDelayHiCommand Build()
        {
            // Without WithPowerOnDelayValue, the value passed is the default of PowerOnDelay.
            // Unset hearing aids are null. Each call builds a separate command from the same
            // state.
            return new PowerOnDelayHiCommand(_firstHearingAid, _secondHearingAid, _powerOnDelayValue);
        }

        /// <summary>
        /// Sets the monaural hearing aid
        /// </summary>
        /// <param name="hearingAid">The hearing aid</param>
        /// <returns>PowerOnDelayHiCommandBuilder</returns>
        public PowerOnDelayHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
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
        /// <returns>PowerOnDelayHiCommandBuilder</returns>
        public PowerOnDelayHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            // Left becomes the first hearing aid and Right the second. A null hearingSystem throws
            // a NullReferenceException.
            _firstHearingAid = hearingSystem.Left;
            _secondHearingAid = hearingSystem.Right;

            return this;
        }

        /// <summary>
        /// Sets the value of the PowerOnDelay command
        /// </summary>
        /// <param name="powerOnDelayValue">The PowerOnDelay value</param>
        /// <returns>PowerOnDelayHiCommandBuilder</returns>
        public PowerOnDelayHiCommandBuilder WithPowerOnDelayValue(PowerOnDelay powerOnDelayValue)
        {
            _powerOnDelayValue = powerOnDelayValue;
            return this;
        }

        #endregion
    }
}
