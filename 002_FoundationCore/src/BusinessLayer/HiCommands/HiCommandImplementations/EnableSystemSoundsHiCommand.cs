/*
 * Pairs a system-sound state value with an on/off flag for the two hearing aids. Both are fixed at
 * construction and exposed read-only.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class EnableSystemSoundsHiCommand : HiCommandBase
    {
        public EnumSystemSoundsState SystemSoundId { get; }

        public bool Enable { get; }

        public EnableSystemSoundsHiCommand(IBasicHearingAid first, IBasicHearingAid second, EnumSystemSoundsState systemSoundId, bool enable) : base(first, second)
        {
            SystemSoundId = systemSoundId;
            Enable = enable;
        }
    }
}
