/*
 * Collects the target aids and the fitting values (volume, sound balance, program id and a
 * four-band equalizer map) through chained setters that each return this builder. Build hands all
 * of them to the BasicFittingHiCommand constructor. Setters can run in any order, and the last
 * call for a field wins. Any field never set reaches the command as 0 or null.
 */
using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
    using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

    public class BasicFittingHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;
        private IBasicHearingAid _secondHearingAid;

        private byte _volume;
        private byte _soundBalance;
        private byte _programId;
        /// <summary>
        /// Holds the caller's dictionary reference without copying it, so changes made to that
        /// dictionary before Build reach the command.
        /// </summary>
        private IDictionary<EnumFourBandEqualizer, int> _fourBandEqualizer;

        public BasicFittingHiCommand Build()
        {
            return new BasicFittingHiCommand(_firstHearingAid, _secondHearingAid, _volume, _soundBalance, _programId, _fourBandEqualizer);
        }

        public BasicFittingHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            _firstHearingAid = hearingAid;
            // Clearing the second aid matters when the builder is reused after ForHearingSystem;
            // without it, the earlier right aid would still be sent.
            _secondHearingAid = null;
            return this;
        }

        public BasicFittingHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            _firstHearingAid = hearingSystem.Left;
            _secondHearingAid = hearingSystem.Right;
            return this;
        }

        public BasicFittingHiCommandBuilder WithVolumeValue(byte programId)
        {
            _volume = programId;
            return this;
        }

        public BasicFittingHiCommandBuilder WithSoundBalanceValue(byte soundBalance)
        {
            _soundBalance = soundBalance;
            return this;
        }

        public BasicFittingHiCommandBuilder WithProgramValue(byte programId)
        {
            _programId = programId;
            return this;
        }

        public BasicFittingHiCommandBuilder WithFourBandEqualizerValue(IDictionary<EnumFourBandEqualizer, int> fourBandEqualizer)
        {
            _fourBandEqualizer = fourBandEqualizer;
            return this;
        }
    }
}
