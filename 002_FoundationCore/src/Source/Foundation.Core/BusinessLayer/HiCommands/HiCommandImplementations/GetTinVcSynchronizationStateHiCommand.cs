/*
 * A command with no payload that carries only the left and right hearing aids. The base
 * constructor assigns each aid by its Side.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetTinVcSynchronizationStateHiCommand : HiCommandBase
    {
        #region Constructors

        public GetTinVcSynchronizationStateHiCommand(IBasicHearingAid first, IBasicHearingAid second)
            : base(first, second)
        {
        }

        #endregion
    }
}
