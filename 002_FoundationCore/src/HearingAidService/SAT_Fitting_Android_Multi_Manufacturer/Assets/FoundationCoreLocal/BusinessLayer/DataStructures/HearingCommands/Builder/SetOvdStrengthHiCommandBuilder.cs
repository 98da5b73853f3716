using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.DataStructures.OwnVoiceDetection;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    public class SetOvdStrengthHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;
        private IBasicHearingAid _secondHearingAid;
        private OvdStrength _ovdStrength;

        /// <summary>
        /// Build does no validation. An unset strength or target is passed on with its default
        /// value.
        /// </summary>
        public SetOvdStrengthHiCommand Build()
        {
            return new SetOvdStrengthHiCommand(_firstHearingAid, _secondHearingAid, _ovdStrength);
        }

        /// <summary>
        /// Create a SetOvdStrengthHiCommand for a single hearing aid. No second hearing aid is applied.
        /// </summary>
        public SetOvdStrengthHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            _firstHearingAid = hearingAid;
            // This reset stops a switch from ForHearingSystem to ForHearingAid from keeping the
            // previous right aid in the command.
            _secondHearingAid = null;

            return this;
        }

        /// <summary>
        /// Create a SetOvdStrengthHiCommand for a hearing system (stereo) with its left and right hearing aid.
        /// </summary>
        public SetOvdStrengthHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            // The left aid always fills the first slot and the right aid the second.
            _firstHearingAid = hearingSystem.Left;
            _secondHearingAid = hearingSystem.Right;

            return this;
        }
        
        /// <summary>
        /// Provide the own voice detection strength that should be applied.
        /// </summary>
        public SetOvdStrengthHiCommandBuilder WithDetectionStrength(OvdStrength ovdStrength)
        {
            _ovdStrength = ovdStrength;

            return this;
        }
    }
}
