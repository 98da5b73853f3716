/*
 * Keeps the raw volume, sound balance, program and equalizer values and also builds one
 * sub-command from each at construction. Because every property is get-only, the raw values and
 * the sub-commands stay in step.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    /// <summary>
	/// Used to apply Volume, Soundbalance, Program and FourBandEqualizer
	/// </summary>
    public class BasicFittingHiCommand : HiCommandBase
    {
        public byte Volume { get; }

        public VolumeHiCommand VolumeCommand { get; }

        public byte SoundBalance { get; }

        public SoundBalanceHiCommand SoundBalanceCommand { get; }

        public byte Program { get; }

        public ProgramHiCommand ProgramCommand { get; }

        public IDictionary<EnumFourBandEqualizer, int> FourBandEqualizer { get; }

        public FourBandEqualizerHiCommand FourBandEqualizerCommand { get; }

        public BasicFittingHiCommand(IBasicHearingAid first, IBasicHearingAid second,
            byte volume, byte soundBalance, byte program, IDictionary<EnumFourBandEqualizer, int> fourBandEqualizer) : base(first, second)
        {
            Volume = volume;
            SoundBalance = soundBalance;
            Program = program;
            FourBandEqualizer = fourBandEqualizer;
            // Volume and program use NoBeep, while sound balance uses VolumeUpDownMinMax; these
            // indicators are fixed and cannot be chosen by callers.
            VolumeCommand = new VolumeHiCommand(first, second, volume, SoundIndicator.NoBeep);
            // Unlike the volume and program commands, this constructor takes the indicator before
            // the value.
            SoundBalanceCommand = new SoundBalanceHiCommand(first, second, SoundIndicator.VolumeUpDownMinMax, soundBalance);
            ProgramCommand = new ProgramHiCommand(first, second, program, SoundIndicator.NoBeep);
            // Receives the same dictionary reference, so a later change to the dictionary shows
            // through both FourBandEqualizer properties.
            FourBandEqualizerCommand = new FourBandEqualizerHiCommand(first, second, fourBandEqualizer);
        }
    }
}
