/*
 * Carries a SoundIndicator and, optionally, a one-byte SoundBalanceVolume. The shorter constructor
 * sets only the indicator, and the longer one chains to it before storing the volume.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class SoundBalanceHiCommand : HiCommandBase
    {
        #region Constructors

        public SoundBalanceHiCommand(IBasicHearingAid first, IBasicHearingAid second, SoundIndicator soundIndicator)
            : base(first, second)
        {
            SoundIndicator = soundIndicator;
        }

        public SoundBalanceHiCommand(
            IBasicHearingAid first,
            IBasicHearingAid second,
            SoundIndicator soundIndicator,
            byte soundBalanceVolume)
            : this(first, second, soundIndicator)
        {
            SoundBalanceVolume = soundBalanceVolume;
        }

        #endregion

        #region Interface

        /// <summary>
        /// Stays at its default of 0 when the three-argument constructor is used.
        /// </summary>
        public byte SoundBalanceVolume { get; }

        public SoundIndicator SoundIndicator { get; }

        #endregion
    }
}
