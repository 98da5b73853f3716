/*
 * Carries an ear side and an IndicatorLoudness value for system sounds. Both are fixed at
 * construction and exposed through get-only properties.
 */
using Foundation.Core.BusinessLayer.Commands;
using Foundation.Core.BusinessLayer.Configuration;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class SystemSoundLoudnessHiCommand : HiCommandBase
    {
        public IndicatorLoudness SystemSoundVolume { get; }

        public SystemSoundLoudnessHiCommand(Channel highestChannel, EnumEarSide earSide, IndicatorLoudness systemSoundVolume) : base(earSide)
        {
            SystemSoundVolume = systemSoundVolume;
        }
    }
}
