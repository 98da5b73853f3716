/*
 * Carries an ear side, a SoundIndicator and an optional sound balance byte, all read-only after
 * construction.
 */
using Foundation.Core.BusinessLayer.Commands;
using Foundation.Core.BusinessLayer.Configuration;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class SoundBalanceHiCommand : HiCommandBase
    {
        public byte SoundBalanceVolume { get; }

        public SoundIndicator SoundIndicator { get; }

        /// <summary>
        /// With this constructor SoundBalanceVolume keeps its default of 0.
        /// </summary>
        public SoundBalanceHiCommand(EnumEarSide earSide, SoundIndicator soundIndicator) : base(earSide)
        {
            SoundIndicator = soundIndicator;
        }

        /// <summary>
        /// Chains to the two-argument constructor first, then sets the volume byte.
        /// </summary>
        public SoundBalanceHiCommand(EnumEarSide earSide, SoundIndicator soundIndicator, byte soundBalanceVolume) : this(earSide, soundIndicator)
        {
            SoundBalanceVolume = soundBalanceVolume;
        }
    }
}
