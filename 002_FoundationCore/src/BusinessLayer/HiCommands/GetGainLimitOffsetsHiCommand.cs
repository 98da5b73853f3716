/*
 * Pairs an ear side with a GainValueCollection. The collection is publicly settable, so it can be
 * swapped after the command is constructed.
 */
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.ChannelGain;


namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class GetGainLimitOffsetsHiCommand : HiCommandBase
    {
        public GainValueCollection GainValueCollection { get; set; }

        public GetGainLimitOffsetsHiCommand(EnumEarSide earSide, GainValueCollection gainValueCollection) : base(earSide)
        {
            GainValueCollection = gainValueCollection;
        }
    }
}
