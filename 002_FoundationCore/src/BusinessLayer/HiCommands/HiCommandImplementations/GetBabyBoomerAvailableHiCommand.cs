/*
 * Stores one ProgramId alongside the two hearing aids, fixed at construction and exposed through a
 * get-only property.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.Models;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
	public class GetBabyBoomerAvailableHiCommand : HiCommandBase
	{
		public ProgramId ProgramId { get; }


		public  GetBabyBoomerAvailableHiCommand(IBasicHearingAid first, IBasicHearingAid second, ProgramId programIdId) : base(first, second)
		{
			ProgramId = programIdId;
		}
	}
}
