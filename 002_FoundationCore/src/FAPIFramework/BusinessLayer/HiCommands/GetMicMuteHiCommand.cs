/*
 * Holds only the target ear side; the command type is the whole payload.
 */
using Foundation.Core.BusinessLayer.Configuration;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class GetMicMuteHiCommand : HiCommandBase
    {
        public GetMicMuteHiCommand(Channel highestChannel, EnumEarSide earSide) : base(earSide)
        {
        }
    }
}
