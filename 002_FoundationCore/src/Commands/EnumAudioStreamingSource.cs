/*
 * Streaming source codes with an explicit value on every member, from None at 0 to Reserved at 15,
 * so reordering the members does not change any code.
 */
namespace Foundation.Core.BusinessLayer.Commands
{
    public enum EnumAudioStreamingSource
    {
        None = 0,
        MfiDevice = 1,
        TvBoxMono = 2,
        TvBoxStereo = 3,
        TvBoxSurround = 4,
        PhoneClipMusic = 5,
        PhoneClipTelecoil = 6,
        PhoneClipRemoteMicPartner = 7,
        PhoneClipRemoteMicTable = 8,
        PhoneClipeLineIn = 9,
        PhoneClipDai = 10,
        PhoneClipHfpNarrowBand = 11,
        PhoneClipHfpWideBand = 12,
        TelecoilPhone = 13,
        Dai = 14,
        Reserved = 15
    }
}
