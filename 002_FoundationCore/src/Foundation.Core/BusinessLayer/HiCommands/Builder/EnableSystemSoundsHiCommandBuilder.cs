/*
 * Builds an EnableSystemSoundsHiCommand from a target, a system sound id and an on/off flag.
 * EnableSystemSound and DisableSystemSound both write the same flag, so the later of the two wins.
 */
namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
    using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

    public class EnableSystemSoundsHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;
        private IBasicHearingAid _secondHearingAid;

        private EnumSystemSoundsState _systemSoundId;
        /// <summary>
        /// Defaults to false, so a builder on which neither method is called produces a command
        /// with the flag off.
        /// </summary>
        private bool _enable;

        public EnableSystemSoundsHiCommand Build()
        {
            // The id and flag follow both aids. If no target method was called, both aids are
            // passed as null.
            return new EnableSystemSoundsHiCommand(_firstHearingAid, _secondHearingAid, _systemSoundId, _enable);
        }

        public EnableSystemSoundsHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            _firstHearingAid = hearingAid;
            _secondHearingAid = null;
            return this;
        }

        public EnableSystemSoundsHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            _firstHearingAid = hearingSystem.Left;
            _secondHearingAid = hearingSystem.Right;
            return this;
        }

        public EnableSystemSoundsHiCommandBuilder WithSystemSoundIdValue(EnumSystemSoundsState systemSoundId)
        {
            _systemSoundId = systemSoundId;
            return this;
        }

        public EnableSystemSoundsHiCommandBuilder EnableSystemSound()
        {
            _enable = true;
            return this;
        }

        public EnableSystemSoundsHiCommandBuilder DisableSystemSound()
        {
            _enable = false;
            return this;
        }
    }
}
