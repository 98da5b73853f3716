namespace Foundation.Core.BusinessLayer.Utilities
{
    /// <summary>
    /// Two's complement of a signed value in a field of a few bits (the reverse of AnswerParserUtils.ConvertTwosComplementToUnsignedInteger).
    /// </summary>
    public class TwosComplementCalculation
    {
        /// <summary>
        /// Writes a signed decimal value (e.g. -8 to 7 for 4 bits) as the unsigned two's complement of the given bit count (e.g. -1 as 15).
        /// </summary>
        public int ConvertFromSignedDecimalToUnsignedTwosComplement(int value, int numberOfBits)
        {
            return ComplementsCalculator.GetZerosComplementValue(value, numberOfBits);
        }
    }
}
