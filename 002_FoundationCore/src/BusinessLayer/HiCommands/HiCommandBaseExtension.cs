using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands
{
	/// <summary>
	/// Contains helper methods to IHiCommand
	/// </summary>
	public static class HiCommandBaseExtension
	{

		/// <summary>
		/// Returns a side of two, also if not bilateral, a non-null side is seen asa Single side
		/// </summary>
		/// <param name="hiCommand"></param>
		/// <returns></returns>
		public static IBasicHearingAid SingleSide(this IHiCommand hiCommand) => hiCommand?.Left ?? hiCommand?.Right;
	}
}
