/*
 * Holds an EnabledState flag copied from the cbfsEnabledState argument. Its public setter lets
 * callers change the flag after construction, unlike the get-only payloads of most sibling
 * commands.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class SetCbfsEnableHiCommand : HiCommandBase
    {
        #region Constructors

        public SetCbfsEnableHiCommand(IBasicHearingAid first, IBasicHearingAid second, bool cbfsEnabledState)
            : base(first, second)
        {
            EnabledState = cbfsEnabledState;
        }

        #endregion

        #region Interface

        public bool EnabledState { get; set; }

        #endregion
    }
}
