/*
 * Adds no fields to HiCommandBase; the type alone identifies the request.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
	public class GetAcpVentHiCommand : HiCommandBase
	{
		public GetAcpVentHiCommand(IBasicHearingAid first, IBasicHearingAid second) : base(first, second)
		{
		}
	}
}
