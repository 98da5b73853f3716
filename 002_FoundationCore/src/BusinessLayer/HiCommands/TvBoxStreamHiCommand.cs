/*
 * Immutable command that carries a single boolean, TvBoxEnabledState, plus an ear side given to
 * HiCommandBase.
 */
using Foundation.Core.BusinessLayer.Configuration;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class TvBoxStreamHiCommand : HiCommandBase
    {
        public TvBoxStreamHiCommand(Channel highestChannel, EnumEarSide earSide, bool tvBoxEnabledState) : base(earSide)
        {
            TvBoxEnabledState = tvBoxEnabledState;
        }

        public bool TvBoxEnabledState { get; }
    }
}
