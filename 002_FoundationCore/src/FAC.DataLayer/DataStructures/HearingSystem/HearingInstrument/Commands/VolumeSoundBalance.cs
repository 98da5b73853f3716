/*
 * Byte-sized beep choice: Beep 0, NoBeep 1, VolumeUpDownMinMax 2.
 */
namespace Foundation.Core.BusinessLayer
{
    /// <summary>
    /// Beep indicators
    /// </summary>
    public enum SoundIndicator : byte
    {
        Beep = 0,
        NoBeep = 1,
        VolumeUpDownMinMax = 2
    }
}
