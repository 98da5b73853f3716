using System;

namespace Foundation.Core.BusinessLayer.DataStructures
{
	/// <summary>
	/// Base block.
	/// </summary>
	public class BaseBlock
	{
		#region public constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="Foundation.Core.BusinessLayer.DataStructures.BaseBlock"/> class.
		/// </summary>
		/// <param name="startIndex">Start index.</param>
		/// <param name="length">Length.</param>
		public BaseBlock(Int32 startIndex, Int32 length)
		{
			// Stores the values only. Nothing checks that startIndex and length are non-negative
			// or fit ByteArray.
			this.StartIndex = startIndex;
			this.Length = length;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Foundation.Core.BusinessLayer.DataStructures.BaseBlock"/> class.
		/// </summary>
		public BaseBlock()
		{
			// Defaults to a block of length 1 at index 0. ByteArray stays null until it is
			// assigned.
			this.StartIndex = 0;
			this.Length = 1;
		}
		#endregion

		#region public properties
		/// <summary>
		/// Gets or sets the byte array.
		/// </summary>
		public byte[] ByteArray { get; set;}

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
