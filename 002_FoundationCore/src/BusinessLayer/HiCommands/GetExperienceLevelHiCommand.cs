/*
 * Carries only the target ear side; the command type itself is the payload.
 */
using Foundation.Core.BusinessLayer.Configuration;


namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class GetExperienceLevelHiCommand : HiCommandBase
    {
        public GetExperienceLevelHiCommand(EnumEarSide earSide) : base(earSide)
        {
        }
    }
}
