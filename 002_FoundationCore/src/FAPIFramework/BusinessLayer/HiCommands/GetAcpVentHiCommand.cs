/*
 * Carries only the target ear side; the type identifies the value.
 */
using Foundation.Core.BusinessLayer.Configuration;


namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class GetAcpVentHiCommand : HiCommandBase
    {
        public GetAcpVentHiCommand(EnumEarSide earSide) : base(earSide)
        {
        }
    }
}
