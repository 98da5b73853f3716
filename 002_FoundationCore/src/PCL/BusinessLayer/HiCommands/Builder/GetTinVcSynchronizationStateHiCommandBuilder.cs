using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    /// <summary>
    /// Builder class to create a GetTinVcSynchronizationStateHiCommand
    /// </summary>
    public class GetTinVcSynchronizationStateHiCommandBuilder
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
        #endregion

        #region Public methods
        /// <summary>
        /// Creates a GetTinVcSynchronizationStateHiCommand
        /// </summary>
        /// <returns>GetTinVcSynchronizationStateHiCommand</returns>
        public GetTinVcSynchronizationStateHiCommand Build()
        {
            // Both fields are passed as they stand, so if neither For method was called, both
            // hearing aids are null. Each call makes a new command from the same state, so one
            // builder can produce several equal commands.
            return new GetTinVcSynchronizationStateHiCommand(_firstHearingAid, _secondHearingAid);
        }

        /// <summary>
        /// Sets the monaural hearing aid
        /// </summary>
        /// <param name="hearingAid">The hearing aid</param>
        /// <returns>GetTinVcSynchronizationStateHiCommandBuilder</returns>
        public GetTinVcSynchronizationStateHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            _firstHearingAid = hearingAid;
            // Clearing the second hearing aid keeps the right side from an earlier
            // ForHearingSystem call out of this monaural command. Whichever For call comes last
            // wins.
            _secondHearingAid = null;

            return this;
        }

        /// <summary>
        /// Sets the left and right hearing aid
        /// </summary>
        /// <param name="hearingSystem">The hearing system</param>
        /// <returns>GetTinVcSynchronizationStateHiCommandBuilder</returns>
        public GetTinVcSynchronizationStateHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            // Left always becomes the first hearing aid and Right the second. A null hearingSystem
            // throws a NullReferenceException here.
            _firstHearingAid = hearingSystem.Left;
            _secondHearingAid = hearingSystem.Right;

            return this;
        }
        #endregion
    }
}
