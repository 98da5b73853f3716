/*
 * Holds only the target ear side; the command type itself is the whole payload.
 */
using Foundation.Core.BusinessLayer.Configuration;


namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class GetDigitalAssistantSettingsChangedHiCommand : HiCommandBase
    {
        public GetDigitalAssistantSettingsChangedHiCommand(EnumEarSide earSide) : base(earSide)
        {
        }
    }
}
