using System;

namespace Foundation.Core.BusinessLayer.DataStructures
{	/// <summary>
	/// Block bool.
	/// </summary>
	public class BlockBool
	{
		#region public constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="Foundation.Core.BusinessLayer.DataStructures.BlockBool"/> class.
		/// </summary>
		/// <param name="startIndex">Start index.</param>
		/// <param name="length">Length.</param>
		public BlockBool(Int32 startIndex, Int32 length)
		{
			// Only records the position. Value stays false until a parser sets it.
			this.StartIndex = startIndex;
			this.Length = length;
		}
		#endregion

		#region public properties
		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		public Boolean Value { get; set;}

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
