/*
 * Bundles a volume, a sound balance, a program and a four-band equalizer setting for one ear. Each
 * value is kept twice: once as a raw value and once inside a ready-built command that can be sent
 * on its own.
 */
using System.Collections.Generic;
using Foundation.Core.BusinessLayer.Commands;
using Foundation.Core.BusinessLayer.Configuration;


namespace Foundation.Core.BusinessLayer.HiCommands
{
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

        /// <summary>
        /// The equalizer dictionary is stored by reference in both FourBandEqualizer and
        /// FourBandEqualizerCommand, so changing it after construction changes both. Channel is
        /// passed to the volume, program and equalizer commands, but not to the sound balance
        /// command.
        /// </summary>
        public BasicFittingHiCommand(Channel channel, EnumEarSide earSide, byte volume, byte soundBalance, byte program, IDictionary<EnumFourBandEqualizer, int> fourBandEqualizer) : base(earSide)
        {
            Volume = volume;
            SoundBalance = soundBalance;
            Program = program;
            FourBandEqualizer = fourBandEqualizer;
            // Volume and program are set with NoBeep, while sound balance uses Beep, so sending
            // all four sub-commands produces a single indicator sound.
            VolumeCommand = new VolumeHiCommand(channel, earSide, volume, SoundIndicator.NoBeep);
            SoundBalanceCommand = new SoundBalanceHiCommand(earSide, SoundIndicator.Beep, soundBalance);
            ProgramCommand = new ProgramHiCommand(channel, earSide, program, SoundIndicator.NoBeep);
            FourBandEqualizerCommand = new FourBandEqualizerHiCommand(channel, earSide, fourBandEqualizer);
        }
    }
}
