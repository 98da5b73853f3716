namespace Foundation.Core.BusinessLayer.Utilities
{
    /// <summary>
    /// Two's complement of the hearing aid's signed n-bit fields (sound balance, CROS volume).
    /// </summary>
    internal static class ComplementsCalculator
    {
        /// <summary>
        /// The unsigned n-bit two's complement of a signed value, e.g. -1 becomes 0x0F for 4 bits.
        /// </summary>
        public static byte GetZerosComplementValue(int signedValue, int numberOfBits)
        {
            return (byte)(signedValue & ((1 << numberOfBits) - 1));
        }

        /// <summary>
        /// The signed value of an unsigned n-bit two's complement, e.g. 0x0F becomes -1 for 4 bits.
        /// </summary>
        public static int GetTwosComplementValue(byte unsignedValue, int numberOfBits)
        {
            var value = unsignedValue & ((1 << numberOfBits) - 1);
            return value < 1 << (numberOfBits - 1) ? value : value - (1 << numberOfBits);
        }
    }
}
