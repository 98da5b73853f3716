/*
 * Extends the D10 V2 config file with four more boolean settings: NeleAvailable,
 * OwnVoiceDetectionTraining, StandbyAppControl and RfOffInd.
 */
using Foundation.Core.BusinessLayer.DataStructures.D10.V2;
using D10V2 = Foundation.Core.BusinessLayer.DataStructures.D10.V2;

namespace Foundation.Core.BusinessLayer.DataStructures.D10.V4
{
	public class ConfigFile : D10V2.ConfigFile
	{
		public bool NeleAvailable { get; set;}

		public bool OwnVoiceDetectionTraining { get; set;}

		public bool StandbyAppControl { get; set;}

		public bool RfOffInd { get; set;}
	}
}
