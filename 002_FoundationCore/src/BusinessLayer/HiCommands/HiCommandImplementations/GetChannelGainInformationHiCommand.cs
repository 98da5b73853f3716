/*
 * Needs only the first hearing aid; the second defaults to null, which makes a one-sided command.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
	public class GetChannelGainInformationHiCommand : HiCommandBase
	{
		public GetChannelGainInformationHiCommand(IBasicHearingAid firstHearingAid,
			IBasicHearingAid secondHearingAid = null) : base(firstHearingAid, secondHearingAid)
		{
		}
	}
}
