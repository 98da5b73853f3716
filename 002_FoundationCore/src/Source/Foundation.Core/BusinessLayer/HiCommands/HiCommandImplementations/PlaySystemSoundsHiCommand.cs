/*
 * Carries a byte SystemSoundId, stored as passed with no range check beyond the byte type's 0 to
 * 255, alongside the aids placed by the base class.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class PlaySystemSoundsHiCommand : HiCommandBase
    {
        #region Constructors

        public PlaySystemSoundsHiCommand(IBasicHearingAid first, IBasicHearingAid second, byte systemSoundId)
            : base(first, second)
        {
            SystemSoundId = systemSoundId;
        }

        #endregion

        #region Interface

        public byte SystemSoundId { get; }

        #endregion
    }
}
