/*
 * Carries an ear side, an EnumSystemSoundsState identifier and an enable flag. The flag selects
 * whether that system sound is switched on or off.
 */
using Foundation.Core.BusinessLayer.Commands;
using Foundation.Core.BusinessLayer.Configuration;


namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class EnableSystemSoundsHiCommand : HiCommandBase
    {
        public EnumSystemSoundsState SystemSoundId { get; }

        public bool Enable { get; }

        public EnableSystemSoundsHiCommand(Channel highestChannel, EnumEarSide earSide, EnumSystemSoundsState systemSoundId, bool enable) : base(earSide)
        {
            SystemSoundId = systemSoundId;
            Enable = enable;
        }
    }
}
