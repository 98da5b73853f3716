/*
 * Converts between app slider positions and the small signed values sent to devices, and provides
 * the hex and trigger helpers BtCommand uses. Signed device values are 4-bit two's complement
 * nibbles from -8 to 7, translated through two lookup tables. Sound balance and cros values are
 * offset so the slider runs 0 to 15, and sound balance is mirrored for one control shape.
 * Step-size tables can compress that scale to fewer stops. Lookups that miss return 0 instead of
 * throwing.
 */
using System.Collections.Generic;
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.DataStructures;

namespace Foundation.Core.BusinessLayer.Commands
{
    public class CommandUtils
    {
        /// <summary>
        /// Compared with a program's SoundControlShape. When they are equal, the sound balance
        /// mapping is mirrored.
        /// </summary>
        private const int ReverseLinearSoundControlShape = 5;

        /// <summary>
        /// App tables map a slider stop to a point on the 0 to 15 scale. Device tables map each
        /// point to the first stop whose App value is at or above it. For step size 2, stop 4 maps
        /// to 7, and points 5 and 6 map to stop 3.
        /// </summary>
        private readonly Dictionary<int, int> _stepSize2AppMappings;
        private readonly Dictionary<int, int> _stepSize2DeviceMappings;
        private readonly Dictionary<int, int> _stepSize3AppMappings;
        private readonly Dictionary<int, int> _stepSize3DeviceMappings;
        private readonly Dictionary<int, int> _stepSize4AppMappings;
        private readonly Dictionary<int, int> _stepSize4DeviceMappings;
        /// <summary>
        /// _twosComplement encodes -8..7 as nibbles: 0..7 stay unchanged, -1 becomes 0x0F, and so
        /// on down to -8 as 0x08. _twosComplementRollBack is its exact inverse.
        /// </summary>
        private readonly Dictionary<int, byte> _twosComplement;
        private readonly Dictionary<byte, int> _twosComplementRollBack;

        /// <summary>
        /// Top of the 0 to 15 slider scale, and the anchor for the offsets in the sound balance and
        /// cros formulas.
        /// </summary>
        private int MaxSBLevel
        {
            get { return 15; }
        }

        /// <summary>
        /// "X" gives uppercase hex without padding, so a leading zero is added where needed: 0x0B
        /// becomes "0B", and 0xA5 becomes "A5".
        /// </summary>
        public string ByteToHexString(byte value)
        {
            return value.ToString("X").PadLeft(2, '0');
        }

        /// <summary>
        /// Any side other than Left, Right or Both maps to EnumTrigger.None.
        /// </summary>
        public EnumTrigger EnumEarSideToEnumTrigger(EnumEarSide side)
        {
            switch (side)
            {
                case EnumEarSide.Left:
                    return EnumTrigger.LeftHI;
                case EnumEarSide.Right:
                    return EnumTrigger.RightHI;
                case EnumEarSide.Both:
                    return EnumTrigger.Both;
            }

            return EnumTrigger.None;
        }

        /// <summary>
        /// TryGetValue leaves the out value at 0 on a miss, so any number outside -8..7 encodes as
        /// 0x00, the same as zero.
        /// </summary>
        private byte GetTwosComplement(int number)
        {
            byte twosComplement;
            _twosComplement.TryGetValue(number, out twosComplement);
            return twosComplement;
        }

        /// <summary>
        /// Bytes above 0x0F miss the table and decode as 0.
        /// </summary>
        private int GetTwosComplementRollBack(byte number)
        {
            int rollBackNumber;
            _twosComplementRollBack.TryGetValue(number, out rollBackNumber);
            return rollBackNumber;
        }

        /// <summary>
        /// Step size 1 returns the value unchanged. Larger steps look it up in the App table, and a
        /// stop past the table's end gives 0.
        /// </summary>
        public int SeekBarValueToStepSizedValue(EnumSeekBars seekBarType, int value)
        {
            var mappedValue = 0;
            switch (GetStepSize(seekBarType))
            {
                case 1:
                    mappedValue = value;
                    break;
                case 2:
                    _stepSize2AppMappings.TryGetValue(value, out mappedValue);
                    break;
                case 3:
                    _stepSize3AppMappings.TryGetValue(value, out mappedValue);
                    break;
                case 4:
                    _stepSize4AppMappings.TryGetValue(value, out mappedValue);
                    break;
            }
            return mappedValue;
        }

        /// <summary>
        /// Inverse of SeekBarValueToStepSizedValue, done through the Device tables.
        /// </summary>
        private int StepSizedValueToSeekBarValue(EnumSeekBars seekBarType, int value)
        {
            var mappedValue = 0;
            switch (GetStepSize(seekBarType))
            {
                case 1:
                    mappedValue = value;
                    break;
                case 2:
                    _stepSize2DeviceMappings.TryGetValue(value, out mappedValue);
                    break;
                case 3:
                    _stepSize3DeviceMappings.TryGetValue(value, out mappedValue);
                    break;
                case 4:
                    _stepSize4DeviceMappings.TryGetValue(value, out mappedValue);
                    break;
            }
            return mappedValue;
        }

        /// <summary>
        /// Returns 1 for every seek bar type, listed or not. The conversion methods therefore pass
        /// values through, and the maximum is 15.
        /// </summary>
        private int GetStepSize(EnumSeekBars seekBarType)
        {
            var stepSize = 1;
            switch (seekBarType)
            {
                case EnumSeekBars.VolumeSeekBar:
                    stepSize = 1;
                    break;
                case EnumSeekBars.TinnitusSeekBar:
                    stepSize = 1;
                    break;
                case EnumSeekBars.SoundBalanceSeekBar:
                    stepSize = 1;
                    break;
            }
            return stepSize;
        }

        /// <summary>
        /// For step sizes 2 to 4, the maximum is the App table's entry count minus one; step size 2
        /// has 9 entries, giving 8.
        /// </summary>
        public int GetMaxSeekBarValue(EnumSeekBars seekBarType)
        {
            var maxValue = 0;
            switch (GetStepSize(seekBarType))
            {
                case 1:
                    maxValue = 15;
                    break;
                case 2:
                    maxValue = _stepSize2AppMappings.Count - 1;
                    break;
                case 3:
                    maxValue = _stepSize3AppMappings.Count - 1;
                    break;
                case 4:
                    maxValue = _stepSize4AppMappings.Count - 1;
                    break;
            }
            return maxValue;
        }

        /// <summary>
        /// Device value to slider position. The byte is decoded to -8..7, then shifted to v + 8
        /// normally or mirrored to 7 - v for the reverse shape, so both land in 0..15. Example:
        /// 0x0D decodes to -3, giving 5 normally or 10 when reversed.
        /// </summary>
        public int GetSoundBalanceSliderValue(int sbValue, int scShape)
        {
            var sbValueInByte = (byte) sbValue;
            var sbValueAfterRollback = GetTwosComplementRollBack(sbValueInByte);

            var sbScaledValue = scShape != ReverseLinearSoundControlShape
                ? sbValueAfterRollback - 7 + MaxSBLevel
                : MaxSBLevel - 8 - sbValueAfterRollback;

            return StepSizedValueToSeekBarValue(EnumSeekBars.SoundBalanceSeekBar, sbScaledValue);
        }

        /// <summary>
        /// Inverse of GetSoundBalanceSliderValue. It computes slider - 8, or 7 - slider for the
        /// reverse shape, then encodes the result as a nibble. Example: slider 3 gives -5, encoded
        /// as 0x0B normally, or 4, encoded as 0x04 reversed. Sliders outside 0..15 yield 0x00, and
        /// currentProgram must not be null.
        /// </summary>
        public byte GetSoundBalanceValue(int sliderValue, Program currentProgram)
        {
            var stepSizedSliderValue = SeekBarValueToStepSizedValue(EnumSeekBars.SoundBalanceSeekBar, sliderValue);
            var sbScaledValue = (ReverseLinearSoundControlShape != currentProgram.SoundControlShape)
                ? stepSizedSliderValue + 7 - MaxSBLevel
                : MaxSBLevel - 8 - stepSizedSliderValue;

            return GetTwosComplement(sbScaledValue);
        }

        /// <summary>
        /// Uses the same offset as the normal sound balance mapping, with no mirrored case: 0x0E
        /// decodes to -2, giving slider 6.
        /// </summary>
        public int GetCrosSliderValue(int crosVolumeLevel)
        {
            var volumeLevelInByte = (byte) crosVolumeLevel;
            var sbValueAfterRollback = GetTwosComplementRollBack(volumeLevelInByte) - 7 + MaxSBLevel;

            return StepSizedValueToSeekBarValue(EnumSeekBars.SoundBalanceSeekBar, sbValueAfterRollback);
        }

        /// <summary>
        /// Inverse of GetCrosSliderValue: slider 6 gives -2, encoded as 0x0E, and out-of-range
        /// sliders give 0x00.
        /// </summary>
        public byte GetCrosVolumeValue(int sliderValue)
        {
            var stepSizedSliderValue = SeekBarValueToStepSizedValue(EnumSeekBars.SoundBalanceSeekBar, sliderValue);
            var nCrosVolumeValue = stepSizedSliderValue + 7 - MaxSBLevel;

            return GetTwosComplement(nCrosVolumeValue);
        }

        /// <summary>
        /// Builds all lookup tables per instance. Each BtCommand creates its own CommandUtils, so
        /// this setup runs once per command.
        /// </summary>
        public CommandUtils()
        {
            _stepSize2AppMappings = new Dictionary<int, int>
            {
                {0, 0},
                {1, 2},
                {2, 4},
                {3, 6},
                {4, 7},
                {5, 9},
                {6, 11},
                {7, 13},
                {8, 15}
            };
            _stepSize2DeviceMappings = new Dictionary<int, int>
            {
                {0, 0},
                {1, 1},
                {2, 1},
                {3, 2},
                {4, 2},
                {5, 3},
                {6, 3},
                {7, 4},
                {8, 5},
                {9, 5},
                {10, 6},
                {11, 6},
                {12, 7},
                {13, 7},
                {14, 8},
                {15, 8}
            };

            _stepSize3AppMappings = new Dictionary<int, int>
            {
                {0, 0},
                {1, 3},
                {2, 6},
                {3, 7},
                {4, 9},
                {5, 12},
                {6, 15}
            };
            _stepSize3DeviceMappings = new Dictionary<int, int>
            {
                {0, 0},
                {1, 1},
                {2, 1},
                {3, 1},
                {4, 2},
                {5, 2},
                {6, 2},
                {7, 3},
                {8, 4},
                {9, 4},
                {10, 5},
                {11, 5},
                {12, 5},
                {13, 6},
                {14, 6},
                {15, 6}
            };

            _stepSize4AppMappings = new Dictionary<int, int>
            {
                {0, 0},
                {1, 4},
                {2, 7},
                {3, 11},
                {4, 15}
            };
            _stepSize4DeviceMappings = new Dictionary<int, int>
            {
                {0, 0},
                {1, 1},
                {2, 1},
                {3, 1},
                {4, 1},
                {5, 2},
                {6, 2},
                {7, 2},
                {8, 3},
                {9, 3},
                {10, 3},
                {11, 3},
                {12, 4},
                {13, 4},
                {14, 4},
                {15, 4}
            };

            _twosComplement = new Dictionary<int, byte>
            {
                {0, 0x00},
                {1, 0x01},
                {2, 0x02},
                {3, 0x03},
                {4, 0x04},
                {5, 0x05},
                {6, 0x06},
                {7, 0x07},
                {-1, 0x0F},
                {-2, 0x0E},
                {-3, 0x0D},
                {-4, 0x0C},
                {-5, 0x0B},
                {-6, 0x0A},
                {-7, 0x09},
                {-8, 0x08}
            };

            _twosComplementRollBack = new Dictionary<byte, int>()
            {
                {0x00, 0},
                {0x01, 1},
                {0x02, 2},
                {0x03, 3},
                {0x04, 4},
                {0x05, 5},
                {0x06, 6},
                {0x07, 7},
                {0x0F, -1},
                {0x0E, -2},
                {0x0D, -3},
                {0x0C, -4},
                {0x0B, -5},
                {0x0A, -6},
                {0x09, -7},
                {0x08, -8}
            };
        }
    }
}
