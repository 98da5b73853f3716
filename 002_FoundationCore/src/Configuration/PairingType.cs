/*
 * Pairing methods numbered 0 to 5; ManualAcousticPairing is 0 and the default, and the three
 * acoustic kinds come before the three Bluetooth ones.
 */
namespace Foundation.Core.BusinessLayer.Configuration
{
    public enum PairingType
    {
        ManualAcousticPairing,
        TelecareAcousticPairing, //Bowser
        QrAcousticPairing,
        BlePairing,
        TelecareBlePairing, //Bowser
        BluetoothClassicPairing //BluetoothClassicPairing
    }
}
