/*
 * Carries only the two hearing aids; its type is the entire payload.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
	public class GetCbfsIndividualPresetActiveHiCommand : HiCommandBase
	{
		public GetCbfsIndividualPresetActiveHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
		{
		}
	}
}
