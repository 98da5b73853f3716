namespace Foundation.Core.BusinessLayer.Commands
{
    /// <summary>
    /// Byte-sized bonded device kinds; None is 0, and HI through iOSDevice take the values 1 to 7.
    /// </summary>
    public enum EnumBondedDeviceType : byte
    {
        None = 0,
        HI,
        RemoteControl,
        TvBox,
        Microphone,
        AudioClip,
        FittingDongle,
        iOSDevice
    }
}
