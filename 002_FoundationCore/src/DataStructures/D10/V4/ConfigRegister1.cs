/*
 * Makes D10 V2 ConfigRegister1 available as a V4 type, adding nothing.
 */
using Foundation.Core.BusinessLayer.DataStructures.D10.V2;
using D10V2 = Foundation.Core.BusinessLayer.DataStructures.D10.V2;

namespace Foundation.Core.BusinessLayer.DataStructures.D10.V4
{
	public class ConfigRegister1 : D10V2.ConfigRegister1
	{
	}
}
