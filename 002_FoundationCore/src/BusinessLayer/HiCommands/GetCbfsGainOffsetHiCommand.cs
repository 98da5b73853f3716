/*
 * Pairs an ear side with a ClassBasedFrequencyOffsetDto. The property has a public setter, so
 * callers can replace the DTO after construction.
 */
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.ClassBasedFrequencyShaping;


namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class GetCbfsGainOffsetHiCommand : HiCommandBase
    {
        public ClassBasedFrequencyOffsetDto FrequencyDto { get; set; }

        public GetCbfsGainOffsetHiCommand(EnumEarSide earSide, ClassBasedFrequencyOffsetDto frequencyDto) : base(earSide)
        {
            FrequencyDto = frequencyDto;
        }
    }
}
