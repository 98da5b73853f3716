/*
 * Holds an OvdStrength value for the aids. The constructor copies it into the OvdStrengh property,
 * whose public setter allows it to be changed later.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.DataStructures.OwnVoiceDetection;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class SetOvdStrengthHiCommand: HiCommandBase
    {
        #region Constructors

        public SetOvdStrengthHiCommand(IBasicHearingAid first, IBasicHearingAid second, OvdStrength ovdStrength)
            : base(first, second)
        {
            OvdStrengh = ovdStrength;
        }

        #endregion

        #region Interface

        public OvdStrength OvdStrengh { get; set; }

        #endregion
    }
}
