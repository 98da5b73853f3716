using Foundation.Core.BusinessLayer.AnswerParser;

namespace Foundation.Core.BusinessLayer.DataStructures
{
	/// <summary>
	///     Represents position of register in global byte array which carries information
	/// </summary>
	public class ConfigRegisterBaseBlock : BaseBlock
	{
		#region public properties

		/// <summary>
		///     Config register type (nr)
		/// </summary>
		public EnumConfigRegisters ConfigRegisterType { get; set; }

		#endregion
	}
}
