/*
 * Stores a list of channel gains by reference. The second hearing aid is optional and defaults to
 * null, so a one-sided command passes only one aid.
 */
using System.Collections.Generic;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
	public class EnableMaskModeHiCommand : HiCommandBase
	{
		public IList<double> ChannelGains { get; }

		public EnableMaskModeHiCommand(IList<double> channelGains,
			IBasicHearingAid firstHearingAid,
			IBasicHearingAid secondHearingAid = null) : base(firstHearingAid, secondHearingAid)
		{
			ChannelGains = channelGains;
		}
	}
}
