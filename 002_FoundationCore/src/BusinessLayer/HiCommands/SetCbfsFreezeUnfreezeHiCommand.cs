/*
 * Carries an ear side and a CbfsClass value, both fixed at construction through get-only
 * properties.
 */
using Foundation.Core.BusinessLayer.Commands;
using Foundation.Core.BusinessLayer.Configuration;


namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class SetCbfsFreezeUnfreezeHiCommand : HiCommandBase
    {
        public CbfsClass CbfsClass { get; }

        public SetCbfsFreezeUnfreezeHiCommand(EnumEarSide earSide, CbfsClass cbfsClass) : base(earSide)
        {
            CbfsClass = cbfsClass;
        }
    }
}
