/*
 * Holds one BabyBoomerAllowed flag for the aids. The flag is fixed at construction because the
 * property has only a getter, and the aids are placed by Side.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class SetBabyBoomerAllowedHiCommand : HiCommandBase
    {
        #region Constructors

        public SetBabyBoomerAllowedHiCommand(IBasicHearingAid first, IBasicHearingAid second, bool babyBoomerAllowed)
            : base(first, second)
        {
            BabyBoomerAllowed = babyBoomerAllowed;
        }

        #endregion

        #region Interface

        public bool BabyBoomerAllowed { get; }

        #endregion
    }
}
