/*
 * Carries a signed int Direction. It is accepted without any range check and can be changed after
 * construction through its public setter.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class SetMsbmDirectionHiCommand : HiCommandBase
    {
        #region Constructors

        public SetMsbmDirectionHiCommand(IBasicHearingAid first, IBasicHearingAid second, int direction)
            : base(first, second)
        {
            Direction = direction;
        }

        #endregion

        #region Interface

        public int Direction { get; set; }

        #endregion
    }
}
