using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    /// <summary>
    /// Builder class to create a LowBatteryIntervalHiCommand
    /// </summary>
    public class LowBatteryIntervalHiCommandBuilder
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
        /// Holds the lowBatteryInterval value
        /// </summary>
        private byte _lowBatteryIntervalValue;
        #endregion

        #region Public methods
        /// <summary>
        /// Creates a LowBatteryIntervalHiCommand
        /// </summary>
        /// <returns>LowBatteryIntervalHiCommand</returns>
        public LowBatteryIntervalHiCommand Build()
        {
            // Without WithLowBatteryIntervalValue the interval sent is 0, the default of byte.
            // Unset hearing aids are null. Each call builds a separate command.
            return new LowBatteryIntervalHiCommand(_firstHearingAid, _secondHearingAid, _lowBatteryIntervalValue);
        }

        /// <summary>
        /// Sets the monaural hearing aid
        /// </summary>
        /// <param name="hearingAid">The hearing aid</param>
        /// <returns>LowBatteryIntervalHiCommandBuilder</returns>
        public LowBatteryIntervalHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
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
        /// <returns>LowBatteryIntervalHiCommandBuilder</returns>
        public LowBatteryIntervalHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            // Left becomes the first hearing aid and Right the second. A null hearingSystem throws
            // a NullReferenceException.
            _firstHearingAid = hearingSystem.Left;
            _secondHearingAid = hearingSystem.Right;

            return this;
        }

        /// <summary>
        /// Sets the value of the lowBatteryInterval command
        /// </summary>
        /// <param name="lowBatteryIntervalValue">The lowBatteryInterval value</param>
        /// <returns>LowBatteryIntervalHiCommandBuilder</returns>
        public LowBatteryIntervalHiCommandBuilder WithLowBatteryIntervalValue(byte lowBatteryIntervalValue)
        {
            // Any byte from 0 to 255 is stored without a range check.
            _lowBatteryIntervalValue = lowBatteryIntervalValue;
            return this;
        }

        #endregion
    }
}
