using System;

namespace Foundation.Core.BusinessLayer.DataStructures
{	/// <summary>
	/// Block int.
	/// </summary>
	public class BlockInt
	{
		#region public constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="Foundation.Core.BusinessLayer.DataStructures.BlockInt"/> class.
		/// </summary>
		/// <param name="startIndex">Start index.</param>
		/// <param name="length">Length.</param>
		public BlockInt(Int32 startIndex, Int32 length)
		{
			// Only records the position. Value stays 0 until a parser sets it, so 0 cannot tell
			// "unset" apart from a real zero.
			this.StartIndex = startIndex;
			this.Length = length;
		}
		#endregion

		#region public properties
		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		public Int32 Value { get; set;}

		/// <summary>
		///     Start index  of config config register from global config byte array
		/// </summary>
		public int StartIndex { get; set; }

		/// <summary>
		///     Length of config register
		/// </summary>
		public int Length { get; set; }

		#endregion
	}
}
