/*
 * Carries an ear side and a single pairing address byte, both read-only after construction.
 */
using Foundation.Core.BusinessLayer.Configuration;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    public class AcousticPairingHiCommand : HiCommandBase
    {
        public byte PairingAdress { get; }

        public AcousticPairingHiCommand(Channel highestChannel, EnumEarSide earSide, byte pairingAdress) : base(earSide)
        {
            PairingAdress = pairingAdress;
        }
    }
}
