/*
 * Holds only the target ear side; the command type is the whole payload.
 */
using Foundation.Core.BusinessLayer.Configuration;


namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class GetBroadbandGainLimitHiCommand : HiCommandBase
    {
        public GetBroadbandGainLimitHiCommand(EnumEarSide earSide) : base(earSide)
        {
        }
    }
}
