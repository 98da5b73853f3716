/*
 * Builds a CrossVolumeHiCommand whose volume byte comes either straight from WithCrossVolumeValue
 * or, when a slider value was given, from converting that slider value inside Build. Build checks
 * the slider first, so a slider value wins over a direct byte whatever the call order.
 */
namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
    using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;
    using Foundation.Core.BusinessLayer.Utilities;

    public class CrossVolumeHiCommandBuilder
    {
        private IBasicHearingAid _firstHearingAid;
        private IBasicHearingAid _secondHearingAid;

        private byte _crossVolumeValue;
        /// <summary>
        /// Nullable so Build can tell whether WithCrossSliderVolumeValue was ever called; once set,
        /// it is never cleared.
        /// </summary>
        private sbyte? _crossSliderValue;

        public CrossVolumeHiCommand Build()
        {
            if (_crossSliderValue != null)
            {
                TwosComplementCalculation twosComplementCalculation = new TwosComplementCalculation();
                // The sbyte is widened to int before 8 is subtracted, so a slider value of 10
                // passes 2 and a value of 5 passes -3 to the two's-complement conversion, with 4
                // as its second argument.
                var crossVolume = twosComplementCalculation.ConvertFromSignedDecimalToUnsignedTwosComplement(_crossSliderValue.Value - 8, 4);
                _crossVolumeValue = (byte) crossVolume;
            }

            return new CrossVolumeHiCommand(_firstHearingAid, _secondHearingAid, _crossVolumeValue);
        }

        public CrossVolumeHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            _firstHearingAid = hearingAid;
            _secondHearingAid = null;
            return this;
        }

        public CrossVolumeHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            _firstHearingAid = hearingSystem.Left;
            _secondHearingAid = hearingSystem.Right;
            return this;
        }

        public CrossVolumeHiCommandBuilder WithCrossVolumeValue(byte crossVolumeValue)
        {
            _crossVolumeValue = crossVolumeValue;
            return this;
        }

        public CrossVolumeHiCommandBuilder WithCrossSliderVolumeValue(sbyte crossVolumeSliderValue)
        {
            _crossSliderValue = crossVolumeSliderValue;

            return this;
        }
    }
}
