/*
 * Holds a frequency offset object for the two hearing aids. Its public setter allows replacement
 * after construction, unlike the get-only values of most other commands.
 */
using Foundation.Core.BusinessLayer.DataStructures.ClassBasedFrequencyShaping;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
  public class GetCbfsGainOffsetHiCommand : HiCommandBase
  {
    public ClassBasedFrequencyOffsetDto FrequencyDto { get; set; }

    public GetCbfsGainOffsetHiCommand(IBasicHearingAid first, IBasicHearingAid second, ClassBasedFrequencyOffsetDto frequencyDto) : base(first, second)
    {
      FrequencyDto = frequencyDto;
    }
  }
}
