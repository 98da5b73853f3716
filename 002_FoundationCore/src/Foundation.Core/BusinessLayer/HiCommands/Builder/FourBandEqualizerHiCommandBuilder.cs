/*
 * Builds a FourBandEqualizerHiCommand from a target and a map from EnumFourBandEqualizer to int,
 * set through chained setters. Both target methods overwrite both aid fields, so the last one
 * called decides the target.
 */
using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
    using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

    public class FourBandEqualizerHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;
        private IBasicHearingAid _secondHearingAid;

        /// <summary>
        /// Stores the caller's dictionary reference without copying it, so entries added or changed
        /// before Build reach the command; null if no value was set.
        /// </summary>
        private IDictionary<EnumFourBandEqualizer, int> _fourBandEqualizerValue;

        public FourBandEqualizerHiCommand Build()
        {
            return new FourBandEqualizerHiCommand(_firstHearingAid, _secondHearingAid, _fourBandEqualizerValue);
        }

        public FourBandEqualizerHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            _firstHearingAid = hearingAid;
            _secondHearingAid = null;
            return this;
        }

        public FourBandEqualizerHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            _firstHearingAid = hearingSystem.Left;
            _secondHearingAid = hearingSystem.Right;
            return this;
        }

        public FourBandEqualizerHiCommandBuilder WithFourBandEqualizerValue(IDictionary<EnumFourBandEqualizer, int> fourBandEqualizerValue)
        {
            _fourBandEqualizerValue = fourBandEqualizerValue;
            return this;
        }
    }
}
