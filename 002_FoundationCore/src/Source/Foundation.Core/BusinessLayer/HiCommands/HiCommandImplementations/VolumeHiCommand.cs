/*
 * Carries a one-byte Volume and a SoundIndicator alongside the aids placed by the base class. The
 * byte type caps the volume at 255, and no other range is enforced here.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class VolumeHiCommand : HiCommandBase
    {
        #region Constructors

        public VolumeHiCommand(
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
