/*
 * Collects target hearing aids and a natural focus strength preset through chained setter calls,
 * each returning the same builder, then passes them to a new
 * SetNaturalFocusStrengthPresetHiCommand in Build. Build uses whatever the most recent calls set.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.DataStructures.NaturalFocus;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    public class SetNaturalFocusStrengthPresetHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;
        /// <summary>
        /// Stays null when only a single hearing aid is targeted.
        /// </summary>
        private IBasicHearingAid _secondHearingAid;
        private NaturalFocusStrengthPreset _naturalFocusStrengthPreset;

        public SetNaturalFocusStrengthPresetHiCommand Build()
        {
            // Fields that were never set reach the command as their defaults: null aids or the
            // default preset.
            return new SetNaturalFocusStrengthPresetHiCommand(_firstHearingAid, _secondHearingAid,
                _naturalFocusStrengthPreset);
        }

        public SetNaturalFocusStrengthPresetHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            _firstHearingAid = hearingAid;
            // Clears a right aid left by an earlier ForHearingSystem call, so the last target call
            // wins.
            _secondHearingAid = null;

            return this;
        }

        public SetNaturalFocusStrengthPresetHiCommandBuilder ForHearingSystem(
            IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            // Left becomes the first aid and Right the second.
            _firstHearingAid = hearingSystem.Left;
            _secondHearingAid = hearingSystem.Right;

            return this;
        }

        public SetNaturalFocusStrengthPresetHiCommandBuilder WithNaturalFocus(
            NaturalFocusStrengthPreset naturalFocusStrengthPreset)
        {
            _naturalFocusStrengthPreset = naturalFocusStrengthPreset;

            return this;
        }
    }
}
