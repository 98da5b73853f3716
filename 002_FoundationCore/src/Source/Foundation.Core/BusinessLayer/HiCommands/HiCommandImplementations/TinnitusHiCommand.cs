/*
 * Carries a one-byte Volume, limited to 0 through 255 by its type, and a SoundIndicator for the
 * aids. It has the same shape as VolumeHiCommand, with both values read-only after construction.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class TinnitusHiCommand : HiCommandBase
    {
        #region Constructors

        public TinnitusHiCommand(
            IBasicHearingAid first,
            IBasicHearingAid second,
            byte volume,
            SoundIndicator soundIndicator)
            : base(first, second)
        {
            Volume = volume;
            SoundIndicator = soundIndicator;
        }

        #endregion

        #region Interface

        public byte Volume { get; }

        public SoundIndicator SoundIndicator { get; }

        #endregion
    }
}
