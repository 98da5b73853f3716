/*
 * Holds a frequency offset object for the two hearing aids. Its public setter lets it be replaced
 * after construction, unlike the get-only values of most commands.
 */
using Foundation.Core.BusinessLayer.DataStructures.ClassBasedFrequencyShaping;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
	public class GetCbfsCr1OffsetHiCommand : HiCommandBase
	{
		public ClassBasedFrequencyOffsetDto FrequencyDto { get; set; }

		public GetCbfsCr1OffsetHiCommand(IBasicHearingAid first, IBasicHearingAid second, ClassBasedFrequencyOffsetDto frequencyDto) : base(first, second)
		{
			FrequencyDto = frequencyDto;
		}
	}
}
