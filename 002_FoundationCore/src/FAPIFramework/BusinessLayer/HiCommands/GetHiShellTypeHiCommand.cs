/*
 * Carries only the target ear side; the type identifies the value.
 */
using Foundation.Core.BusinessLayer.Configuration;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class GetHiShellTypeHiCommand : HiCommandBase
    {
        public GetHiShellTypeHiCommand(EnumEarSide earSide) : base(earSide)
        {
        }
    }
}
