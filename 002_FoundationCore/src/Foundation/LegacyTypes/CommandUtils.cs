/*
 * Converts between seek bar slider positions and 4-bit signed nibble values for sound balance and
 * CROS volume. In the forward direction, a slider value is mapped to a step-sized level, shifted
 * by offsets built from MaxSBLevel, and looked up as a two's complement nibble. The reverse
 * direction undoes each of those steps in turn. Lookups that miss a table yield 0, because
 * TryGetValue leaves its out value at default.
 */
using System.Collections.Generic;
using Foundation.Core.BusinessLayer;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
namespace Foundation.Core.LegacyTypes
{
    public class CommandUtils
    {
        /// <summary>
        /// Maps a slider index to a level from 0 to 15 for step size 2. Its count minus one (8) is
        /// what GetMaxSeekBarValue reports as the slider maximum.
        /// </summary>
        private readonly Dictionary<int, int> _stepSize2AppMappings = new Dictionary<int, int> {
            { 0, 0 },
            { 1, 2 },
            { 2, 4 },
            { 3, 6 },
            { 4, 7 },
            { 5, 9 },
            { 6, 11 },
            { 7, 13 },
            { 8, 15 }
        };

        /// <summary>
        /// The reverse of the step size 2 table: every level from 0 to 15 maps to a slider index,
        /// and neighbouring levels share an index.
        /// </summary>
        private readonly Dictionary<int, int> _stepSize2DeviceMappings = new Dictionary<int, int> {
            { 0, 0 },
            { 1, 1 },
            { 2, 1 },
            { 3, 2 },
            { 4, 2 },
            { 5, 3 },
            { 6, 3 },
            { 7, 4 },
            { 8, 5 },
            { 9, 5 },
            { 10, 6 },
            { 11, 6 },
            { 12, 7 },
            { 13, 7 },
            { 14, 8 },
            { 15, 8 }
        };

        private readonly Dictionary<int, int> _stepSize3AppMappings = new Dictionary<int, int> {
            { 0, 0 },
            { 1, 3 },
            { 2, 6 },
            { 3, 7 },
            { 4, 9 },
            { 5, 12 },
            { 6, 15 }
        };

        private readonly Dictionary<int, int> _stepSize3DeviceMappings = new Dictionary<int, int> {
            { 0, 0 },
            { 1, 1 },
            { 2, 1 },
            { 3, 1 },
            { 4, 2 },
            { 5, 2 },
            { 6, 2 },
            { 7, 3 },
            { 8, 4 },
            { 9, 4 },
            { 10, 5 },
            { 11, 5 },
            { 12, 5 },
            { 13, 6 },
            { 14, 6 },
            { 15, 6 }
        };

        private readonly Dictionary<int, int> _stepSize4AppMappings = new Dictionary<int, int> {
            { 0, 0 },
            { 1, 4 },
            { 2, 7 },
            { 3, 11 },
            { 4, 15 }
        };

        private readonly Dictionary<int, int> _stepSize4DeviceMappings = new Dictionary<int, int> {
            { 0, 0 },
            { 1, 1 },
            { 2, 1 },
            { 3, 1 },
            { 4, 1 },
            { 5, 2 },
            { 6, 2 },
            { 7, 2 },
            { 8, 3 },
            { 9, 3 },
            { 10, 3 },
            { 11, 3 },
            { 12, 4 },
            { 13, 4 },
            { 14, 4 },
            { 15, 4 }
        };

        /// <summary>
        /// Holds the signed numbers -8 to 7 as listed nibbles, for example -1 to 0x0f and -8 to
        /// 0x08.
        /// </summary>
        private readonly Dictionary<int, byte> _twosComplement = new Dictionary<int, byte> {
            { 0, 0x00 },
            { 1, 0x01 },
            { 2, 0x02 },
            { 3, 0x03 },
            { 4, 0x04 },
            { 5, 0x05 },
            { 6, 0x06 },
            { 7, 0x07 },
            { -1, 0x0f },
            { -2, 0x0e },
            { -3, 0x0d },
            { -4, 0x0c },
            { -5, 0x0b },
            { -6, 0x0a },
            { -7, 0x09 },
            { -8, 0x08 }
        };

        private readonly Dictionary<byte, int> _twosComplementRollBack = new Dictionary<byte, int> {
            { 0x00, 0 },
            { 0x01, 1 },
            { 0x02, 2 },
            { 0x03, 3 },
            { 0x04, 4 },
            { 0x05, 5 },
            { 0x06, 6 },
            { 0x07, 7 },
            { 0x0f, -1 },
            { 0x0e, -2 },
            { 0x0d, -3 },
            { 0x0c, -4 },
            { 0x0b, -5 },
            { 0x0a, -6 },
            { 0x09, -7 },
            { 0x08, -8 }
        };

        /// <summary>
        /// The top level on the 0 to 15 scale. It is used as an offset in every sound balance and
        /// CROS conversion.
        /// </summary>
        private int MaxSBLevel => 15;

        /// <summary>
        /// For example, 10 gives "A", which is padded to "0A". A value of 255 gives "FF" and is not
        /// padded.
        /// </summary>
        public string ByteToHexString(byte value) => value.ToString("X").PadLeft(2, '0');

        /// <summary>
        /// A number outside -8 to 7 misses the table and returns 0x00.
        /// </summary>
        private byte GetTwosComplement(int number)
        {
            _twosComplement.TryGetValue(number, out var result);
            return result;
        }

        /// <summary>
        /// A byte above 0x0f misses the table and returns 0.
        /// </summary>
        private int GetTwosComplementRollBack(byte number)
        {
            _twosComplementRollBack.TryGetValue(number, out var result);
            return result;
        }

        /// <summary>
        /// A step size other than 1 to 4, or a value missing from the chosen table, returns 0.
        /// </summary>
        public int SeekBarValueToStepSizedValue(EnumSeekBars seekBarType, int value)
        {
            var result = 0;
            switch (GetStepSize(seekBarType))
            {
                case 1:
                    result = value;
                    break;
                case 2:
                    _stepSize2AppMappings.TryGetValue(value, out result);
                    break;
                case 3:
                    _stepSize3AppMappings.TryGetValue(value, out result);
                    break;
                case 4:
                    _stepSize4AppMappings.TryGetValue(value, out result);
                    break;
            }

            return result;
        }

        private int StepSizedValueToSeekBarValue(EnumSeekBars seekBarType, int value)
        {
            var result = 0;
            switch (GetStepSize(seekBarType))
            {
                case 1:
                    result = value;
                    break;
                case 2:
                    _stepSize2DeviceMappings.TryGetValue(value, out result);
                    break;
                case 3:
                    _stepSize3DeviceMappings.TryGetValue(value, out result);
                    break;
                case 4:
                    _stepSize4DeviceMappings.TryGetValue(value, out result);
                    break;
            }

            return result;
        }

        private int GetStepSize(EnumSeekBars seekBarType)
        {
            // Every listed seek bar type and the default all give step size 1, so the conversions
            // below pass values through unchanged.
            var result = 1;
            switch (seekBarType)
            {
                case EnumSeekBars.VolumeSeekBar:
                    result = 1;
                    break;
                case EnumSeekBars.TinnitusSeekBar:
                    result = 1;
                    break;
                case EnumSeekBars.SoundBalanceSeekBar:
                    result = 1;
                    break;
            }

            return result;
        }

        /// <summary>
        /// With step size 1 this returns 15, so the slider runs from 0 to 15.
        /// </summary>
        public int GetMaxSeekBarValue(EnumSeekBars seekBarType)
        {
            var result = 0;
            switch (GetStepSize(seekBarType))
            {
                case 1:
                    result = 15;
                    break;
                case 2:
                    result = _stepSize2AppMappings.Count - 1;
                    break;
                case 3:
                    result = _stepSize3AppMappings.Count - 1;
                    break;
                case 4:
                    result = _stepSize4AppMappings.Count - 1;
                    break;
            }

            return result;
        }

        public int GetSoundBalanceSliderValue(int sbValue, int scShape)
        {
            // The cast keeps only the low 8 bits, and any byte above 0x0f then decodes to 0.
            var sb = (byte) sbValue;
            var sb2 = GetTwosComplementRollBack(sb);
            int shape;
            // For shape 5: 0x00 decodes to 0, giving 15-8-0=7, and 0x0f (-1) gives 8. For other
            // shapes: 0x00 gives 0-7+15=8, 0x07 gives 15, and 0x08 (-8) gives 0.
            if (5 == scShape)
                shape = MaxSBLevel - 8 - sb2;
            else
                shape = sb2 - 7 + MaxSBLevel;
            return StepSizedValueToSeekBarValue(EnumSeekBars.SoundBalanceSeekBar, shape);
        }

        /// <summary>
        /// This is the inverse of GetSoundBalanceSliderValue. currentProgram must not be null.
        /// </summary>
        public byte GetSoundBalanceValue(int sliderValue, Program currentProgram)
        {
            var stepSizedValue = SeekBarValueToStepSizedValue(EnumSeekBars.SoundBalanceSeekBar, sliderValue);
            int number;
            var sc = currentProgram.SoundControlShape;
            // For shape 5: slider 7 gives 15-8-7=0, which is 0x00, and slider 15 gives -8, which
            // is 0x08. For other shapes: slider 8 gives 8+7-15=0, which is 0x00, and slider 15
            // gives 7, which is 0x07.
            if (5 == sc)
                number = MaxSBLevel - 8 - stepSizedValue;
            else
                number = stepSizedValue + 7 - MaxSBLevel;
            return GetTwosComplement(number);
        }

        public int GetCrosSliderValue(int crosVolumeLevel)
        {
            var sb = (byte) crosVolumeLevel;
            // Uses the same formula as the non-5 branch of GetSoundBalanceSliderValue: 0x00 gives
            // 8, 0x07 gives 15 and 0x08 gives 0.
            var shape = GetTwosComplementRollBack(sb) - 7 + MaxSBLevel;
            return StepSizedValueToSeekBarValue(EnumSeekBars.SoundBalanceSeekBar, shape);
        }

        public byte GetCrosVolumeValue(int sliderValue)
        {
            int number;

            // For example, slider 0 gives -8, which is 0x08, and slider 8 gives 0, which is 0x00.
            // A slider above 15 gives a number above 7 and encodes as 0x00.
            number = SeekBarValueToStepSizedValue(EnumSeekBars.SoundBalanceSeekBar, sliderValue) + 7 - MaxSBLevel;
            return GetTwosComplement(number);
        }
    }
}
