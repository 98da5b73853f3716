namespace Foundation.Core.BusinessLayer
{
    /// <summary>
    /// Control Range Bits
    /// </summary>
    public enum ControlRange
    {
        /// <summary>
        /// Value n stands for 8 × n dB, e.g. dB24 = 3.
        /// </summary>
        dB0,
        dB8,
        dB16,
        dB24,
        dB32,
    }
}
