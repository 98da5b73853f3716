/*
 * Adds two boolean blocks of length 1 to D10 V2 ConfigRegister4: OVD at start index 20 and SBCR at
 * start index 19. ToString appends both values, each on its own line, after the inherited text.
 */
using Foundation.Core.BusinessLayer.DataStructures.D10.V2;
using D10V2 = Foundation.Core.BusinessLayer.DataStructures.D10.V2;

namespace Foundation.Core.BusinessLayer.DataStructures.D10.V4
{
	public class ConfigRegister4 : D10V2.ConfigRegister4
	{
		/// <summary>
		/// Own voice detection training.
		/// </summary>
		public BlockBool OVD { get; set; }

		/// <summary>
		/// Standby App Control.
		/// </summary>
		public BlockBool SBCR { get; set; }

		public ConfigRegister4()
		{
			OVD = new BlockBool (20, 1);
			SBCR = new BlockBool (19, 1);

		}

		public override string ToString()
		{
			return
				base.ToString() + "\n" +
				"OVD = " + OVD.Value + "\n" +
				"SBCR = " + SBCR.Value;
		}
	}
}
