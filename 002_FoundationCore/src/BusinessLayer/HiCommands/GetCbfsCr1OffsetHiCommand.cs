/*
 * Pairs an ear side with a ClassBasedFrequencyOffsetDto. The DTO stays settable after
 * construction, so it can be swapped or filled in later.
 */
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.ClassBasedFrequencyShaping;


namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class GetCbfsCr1OffsetHiCommand : HiCommandBase
    {
        public ClassBasedFrequencyOffsetDto FrequencyDto { get; set; }

        public GetCbfsCr1OffsetHiCommand(EnumEarSide earSide, ClassBasedFrequencyOffsetDto frequencyDto) : base(earSide)
        {
            FrequencyDto = frequencyDto;
        }
    }
}
