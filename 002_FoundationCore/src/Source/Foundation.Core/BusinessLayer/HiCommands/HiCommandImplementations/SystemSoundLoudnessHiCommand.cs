/*
 * Holds an IndicatorLoudness value, exposed as SystemSoundVolume, for the aid pair. The
 * constructor stores it as given once the base class has assigned Left and Right.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class SystemSoundLoudnessHiCommand : HiCommandBase
    {
        #region Constructors

        public SystemSoundLoudnessHiCommand(
            IBasicHearingAid first,
            IBasicHearingAid second,
            IndicatorLoudness systemSoundVolume)
            : base(first, second)
        {
            SystemSoundVolume = systemSoundVolume;
        }

        #endregion

        #region Interface

        public IndicatorLoudness SystemSoundVolume { get; }

        #endregion
    }
}
