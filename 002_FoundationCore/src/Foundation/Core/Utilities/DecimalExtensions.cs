/*
 * Reads a decimal's scale and its digit count straight from the four integers that decimal.GetBits
 * returns.
 */
namespace Foundation.Core.Utilities
{
    using System;
    using System.Linq;

    public static class DecimalExtensions
    {
        public static byte GetScale(this decimal source)
        {
            var bits = decimal.GetBits(source);
            var bytes = BitConverter.GetBytes(bits[3]);

            // Element 3 holds the scale in bits 16 to 23, which is byte 2 on a little-endian
            // machine; 1.25 gives 2.
            return bytes[2];
        }

        public static byte GetPrecision(this decimal source)
        {
            if (source == 0)
            {
                return 1;
            }

            var bits = decimal.GetBits(source)
                              .Select(x => (uint)x)
                              .ToArray();

            decimal mantissa = ((decimal)bits[2] * 4294967296 * 4294967296) + ((decimal)bits[1] * 4294967296) + bits[0];

            var precision = 0U;

            // Digits are counted on the 96-bit mantissa by dividing by ten, so trailing zeros
            // count: 1.00 (mantissa 100) gives 3.
            for (decimal d = mantissa; d >= 1; d /= 10)
            {
                precision++;
            } 

            return Convert.ToByte(precision);
        }
    }
}
