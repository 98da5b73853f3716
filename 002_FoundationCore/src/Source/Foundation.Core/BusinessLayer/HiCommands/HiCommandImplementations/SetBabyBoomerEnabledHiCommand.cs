/*
 * Carries a BabyBoomerMode value, stored after the base constructor has sorted the aids into Left
 * and Right. The property has the same name as its type and is read-only once set.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.Models;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class SetBabyBoomerEnabledHiCommand : HiCommandBase
    {
        #region Constructors

        public SetBabyBoomerEnabledHiCommand(
            IBasicHearingAid first,
            IBasicHearingAid second,
            BabyBoomerMode babyBoomerMode)
            : base(first, second)
        {
            BabyBoomerMode = babyBoomerMode;
        }

        #endregion

        #region Interface

        public BabyBoomerMode BabyBoomerMode { get; }

        #endregion
    }
}
