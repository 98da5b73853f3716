/*
 * Stores a single pairing-address byte together with the two hearing aids given to HiCommandBase;
 * the class holds data and performs nothing.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class AcousticPairingHiCommand : HiCommandBase
    {
        public byte PairingAdress { get; }

        public AcousticPairingHiCommand(IBasicHearingAid first, IBasicHearingAid second, byte pairingAdress) : base(first, second)
        {
            PairingAdress = pairingAdress;
        }
    }
}
