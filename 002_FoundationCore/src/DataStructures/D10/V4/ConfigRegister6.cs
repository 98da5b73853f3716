/*
 * Adds an IndRfOff block of length 1 at start index 17 to D10 V2 ConfigRegister6. ToString appends
 * its value directly after the inherited text.
 */
using Foundation.Core.BusinessLayer.DataStructures.D10.V2;
using D10V2 = Foundation.Core.BusinessLayer.DataStructures.D10.V2;

namespace Foundation.Core.BusinessLayer.DataStructures.D10.V4
{
	public class ConfigRegister6 : D10V2.ConfigRegister6
	{

		/// <summary>
		/// Rf Off Ind available
		/// </summary>
		public BlockBool IndRfOff { get; set; }

		public ConfigRegister6()
		{
			IndRfOff = new BlockBool(17,1);
		}

		public override string ToString()
		{
			return

			base.ToString() +
			"IndRfOff = " + IndRfOff.Value;
		}
	}
}
