using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    /// <summary>
    /// Builder class to create a IntelliZoomHiCommand
    /// </summary>
    public class IntelliZoomHiCommandBuilder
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
        /// Holds the intelliZoom value
        /// </summary>
        private IntelliZoom _intelliZoomValue;
        #endregion

        #region Public methods
        /// <summary>
        /// Creates a IntelliZoomHiCommand
        /// </summary>
        /// <returns>IntelliZoomHiCommand</returns>
        public IntelliZoomHiCommand Build()
        {
            // Without WithIntelliZoomValue, the value passed is the default of IntelliZoom. Unset
            // hearing aids are null. Each call builds a separate command from the same state.
            return new IntelliZoomHiCommand(_firstHearingAid, _secondHearingAid, _intelliZoomValue);
        }

        /// <summary>
        /// Sets the monaural hearing aid
        /// </summary>
        /// <param name="hearingAid">The hearing aid</param>
        /// <returns>IntelliZoomHiCommandBuilder</returns>
        public IntelliZoomHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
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
        /// <returns>IntelliZoomHiCommandBuilder</returns>
        public IntelliZoomHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            // Left becomes the first hearing aid and Right the second. A null hearingSystem throws
            // a NullReferenceException.
            _firstHearingAid = hearingSystem.Left;
            _secondHearingAid = hearingSystem.Right;

            return this;
        }

        /// <summary>
        /// Sets the value of the intelliZoom command
        /// </summary>
        /// <param name="intelliZoomValue">The intelliZoom value</param>
        /// <returns>IntelliZoomHiCommandBuilder</returns>
        public IntelliZoomHiCommandBuilder WithIntelliZoomValue(IntelliZoom intelliZoomValue)
        {
            _intelliZoomValue = intelliZoomValue;
            return this;
        }

        #endregion
    }
}
