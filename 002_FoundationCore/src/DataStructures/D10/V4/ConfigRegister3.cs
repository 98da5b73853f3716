/*
 * Adds a Nele field to D10 V2 ConfigRegister3, a block of length 1 at start index 16. Its value is
 * appended after the inherited ToString output.
 */
using Foundation.Core.BusinessLayer.DataStructures.D10.V2;
using D10V2 = Foundation.Core.BusinessLayer.DataStructures.D10.V2;

namespace Foundation.Core.BusinessLayer.DataStructures.D10.V4
{
	public class ConfigRegister3 : D10V2.ConfigRegister3
	{
        /// <summary>
        /// Nele available
        /// </summary>
        public BlockBool Nele { get; set; }
		public ConfigRegister3()
		{
            Nele = new BlockBool(16, 1);
		}

		public override string ToString()
		{
			return
            base.ToString() +
            "\nNele = " + Nele.Value;
		}
	}
}
