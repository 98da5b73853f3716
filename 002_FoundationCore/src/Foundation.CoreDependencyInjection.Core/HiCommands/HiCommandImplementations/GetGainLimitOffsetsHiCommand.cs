/*
 * Pairs two IBasicHearingAid instances for HiCommandBase with a GainValueCollection. The
 * collection reference is stored as passed and stays replaceable after construction through a
 * public setter.
 */
using Foundation.Core.BusinessLayer.DataStructures.ChannelGain;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetGainLimitOffsetsHiCommand : HiCommandBase
    {
        public GetGainLimitOffsetsHiCommand(IBasicHearingAid first, IBasicHearingAid second, GainValueCollection gainValueCollection) : base(first, second)
        {
            GainValueCollection = gainValueCollection;
        }

        public GainValueCollection GainValueCollection { get; set; }
    }
}
