/*
 * Carries a byte ProgramId and a SoundIndicator together, both read-only after construction. The
 * base constructor routes the aids to Left or Right and accepts a null second aid.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class ProgramHiCommand : HiCommandBase
    {
        #region Constructors

        public ProgramHiCommand(
            IBasicHearingAid first,
            IBasicHearingAid second,
            byte programId,
            SoundIndicator soundIndicator)
            : base(first, second)
        {
            ProgramId = programId;
            SoundIndicator = soundIndicator;
        }

        #endregion

        #region Interface

        public byte ProgramId { get; }

        public SoundIndicator SoundIndicator { get; }

        #endregion
    }
}
