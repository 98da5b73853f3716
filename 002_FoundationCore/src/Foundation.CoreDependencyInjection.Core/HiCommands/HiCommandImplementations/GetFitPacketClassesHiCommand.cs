/*
 * Pairs two IBasicHearingAid instances, which go to HiCommandBase, with a FitPacketDto. The DTO is
 * stored as passed and exposed through a property that only the constructor sets.
 */
using Foundation.Core.BusinessLayer.DataStructures.ExtendedDataCollection;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class GetFitPacketClassesHiCommand : HiCommandBase
    {
        public GetFitPacketClassesHiCommand(IBasicHearingAid first, IBasicHearingAid second, FitPacketDto fitPacketDto) : base(first, second)
        {
            this.FitPacketDto = fitPacketDto;
        }

        public FitPacketDto FitPacketDto { get; }
    }
}
