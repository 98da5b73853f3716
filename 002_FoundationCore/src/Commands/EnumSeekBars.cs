/*
 * Seek bar ids start at 1; SoundBalanceSeekBar and CrosVolumeSeekBar both have the value 3.
 */
namespace Foundation.Core.BusinessLayer.Commands
{
    //SeekBar_ACSB_Info_t.SeekBarId
    public enum EnumSeekBars
    {
        VolumeSeekBar = 1,
        TinnitusSeekBar,
        SoundBalanceSeekBar,
        CrosVolumeSeekBar = 3
    }
}
