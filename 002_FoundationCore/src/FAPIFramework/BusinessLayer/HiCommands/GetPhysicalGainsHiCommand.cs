/*
 * Pairs an ear side with a GainValueCollection. The collection has a public setter, so it can be
 * replaced after the command is built.
 */
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.ChannelGain;


namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class GetPhysicalGainsHiCommand : HiCommandBase
    {
        public GainValueCollection GainValueCollection { get; set; }

        public GetPhysicalGainsHiCommand(EnumEarSide earSide, GainValueCollection gainValueCollection) : base(earSide)
        {
            GainValueCollection = gainValueCollection;
        }
    }
}
