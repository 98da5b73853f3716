/*
 * Carries an ear side and a system sound identifier as a raw byte. Both are read-only after
 * construction.
 */
using Foundation.Core.BusinessLayer.Configuration;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class PlaySystemSoundsHiCommand : HiCommandBase
    {
        public byte SystemSoundId { get; }

        public PlaySystemSoundsHiCommand(Channel highestChannel, EnumEarSide earSide, byte systemSoundId) : base(earSide)
        {
            SystemSoundId = systemSoundId;
        }
    }
}
