/*
 * Carries a CbfsClass value with the aid pair. The value is stored once and, with no setter, stays
 * as constructed, while Left and Right come from the base class.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class SetCbfsFreezeUnfreezeHiCommand : HiCommandBase
    {
        #region Constructors

        public SetCbfsFreezeUnfreezeHiCommand(
            IBasicHearingAid first,
            IBasicHearingAid second,
            CbfsClass cbfsClass)
            : base(first, second)
        {
            CbfsClass = cbfsClass;
        }

        #endregion

        #region Interface

        public CbfsClass CbfsClass { get; }

        #endregion
    }
}
