/*
 * Holds just the ear side; the type alone identifies which value is meant.
 */
using Foundation.Core.BusinessLayer.Configuration;


namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class GetFourBandEqualizerHiCommand : HiCommandBase
    {
        public GetFourBandEqualizerHiCommand(EnumEarSide earSide) : base(earSide)
        {
        }
    }
}
