/*
 * A command with no payload beyond the Left and Right aids, which the base constructor assigns by
 * side.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class SetMsbmOffHiCommand : HiCommandBase
    {
        #region Constructors

        public SetMsbmOffHiCommand(IBasicHearingAid first, IBasicHearingAid second)
            : base(first, second)
        {
            
        }

        #endregion
    }
}
