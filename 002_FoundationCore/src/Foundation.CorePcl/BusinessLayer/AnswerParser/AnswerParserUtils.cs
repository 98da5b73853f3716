/*
 * Converts between byte arrays, hex strings, binary strings of '0'/'1' characters, UTF-8 text,
 * integers and booleans. It also fills BaseBlock, BlockInt and BlockBool objects from a slice of
 * answer data. Almost every method catches framework exceptions and rethrows them as
 * AnswerParserException with the original as inner exception, so callers handle one exception
 * type. Slice positions depend on the overload. GetByteBlock counts bytes. The byte[] overloads of
 * GetBlockInt and GetBlockBool first expand the whole array into a binary string and count bits.
 * The string overloads count characters of a string that must already be binary. The block readers
 * set Value or ByteArray on the passed block and return that same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Foundation.Core.BusinessLayer.DataStructures;
using Foundation.Core.BusinessLayer.Utilities;

namespace Foundation.Core.BusinessLayer.AnswerParser
{
    public class AnswerParserUtils
    {
        /// <summary>
        /// Keys are lowercase only, which is why HexStringToBinaryString lowercases its input
        /// before the lookup.
        /// </summary>
        private readonly Dictionary<char, string> _hexCharacterToBinary;

        public AnswerParserUtils()
        {
            // Filled once per instance and only read afterwards. Each digit maps to exactly four
            // characters, so n hex digits give 4n bits.
            _hexCharacterToBinary = new Dictionary<char, string>
                {
                    {'0', "0000"},
                    {'1', "0001"},
                    {'2', "0010"},
                    {'3', "0011"},
                    {'4', "0100"},
                    {'5', "0101"},
                    {'6', "0110"},
                    {'7', "0111"},
                    {'8', "1000"},
                    {'9', "1001"},
                    {'a', "1010"},
                    {'b', "1011"},
                    {'c', "1100"},
                    {'d', "1101"},
                    {'e', "1110"},
                    {'f', "1111"}
                };
        }

        public string ByteArrayToHexString(byte[] array)
        {
            try
            {
                // BitConverter gives uppercase pairs joined by dashes, e.g. {0x0A, 0xFF} gives
                // "0A-FF", which becomes "0AFF". An empty array gives "".
                return BitConverter.ToString(array).Replace("-", "");
            }
            catch (ArgumentNullException argumentNullException)
            {
                throw new AnswerParserException("ByteArrayToHexString() throwed an ArgumentNullException",
                                                argumentNullException);
            }
        }

        public byte[] HexStringToByteArray(string hexString)
        {
            try
            {
                // Integer division drops an odd trailing digit. For example, "ABC" gives the
                // single byte 0xAB.
                var numberChars = (hexString.Length)/2;
                var byteArray = new byte[numberChars];

                for (int i = 0; i < numberChars; i++)
                {
                    // Base-16 parsing accepts either letter case. A pair such as "G1" raises
                    // FormatException, rethrown below.
                    byteArray[i] = Convert.ToByte(hexString.Substring((2*i), 2), 16);
                }

                return byteArray;
            }
            catch (ArgumentOutOfRangeException argumentOutOfRangeException)
            {
                throw new AnswerParserException("HexStringToByteArray() throwed an ArgumentOutOfRangeException",
                                                argumentOutOfRangeException);
            }
            catch (ArgumentException argumentException)
            {
                throw new AnswerParserException("HexStringToByteArray() throwed an ArgumentException", argumentException);
            }
            catch (FormatException formatException)
            {
                throw new AnswerParserException("HexStringToByteArray() throwed a FormatException", formatException);
            }
            catch (OverflowException overflowException)
            {
                throw new AnswerParserException("HexStringToByteArray() throwed an OverflowException", overflowException);
            }
        }

        public string HexStringToBinaryString(string hexString)
        {
            string resultString;

            try
            {
                var binaryString = new StringBuilder();
                // Lowercasing first lets uppercase input hit the lowercase keys of the table.
                resultString = hexString.ToLower();

                for (int i = 0; i < resultString.Length; i++)
                {
                    char nibble = resultString[i];
                    // Characters that are not hex digits are skipped silently rather than
                    // rejected. For example, "A-f" gives "10101111".
                    if (_hexCharacterToBinary.ContainsKey(nibble))
                    {
                        binaryString.Append(_hexCharacterToBinary[Char.ToLower(nibble)]);
                    }
                }

                resultString = binaryString.ToString();
            }
            catch (ArgumentNullException argumentNullException)
            {
                throw new AnswerParserException("HexStringToBinaryString() throwed an ArgumentNullException",
                                                argumentNullException);
            }
            catch (ArgumentOutOfRangeException argumentOutOfRangeException)
            {
                throw new AnswerParserException("HexStringToBinaryString() throwed an ArgumentOutOfRangeException",
                                                argumentOutOfRangeException);
            }

            return resultString;
        }

        public string ByteArrayToBinaryString(byte[] array)
        {
            try
            {
                string binaryString = String.Empty;

                foreach (byte byteElement in array)
                {
                    // Each byte is padded to eight bits, most significant first. 5 gives
                    // "00000101", so the result is always 8 times the array length.
                    binaryString += Convert.ToString(byteElement, 2).PadLeft(8, '0');
                }

                return binaryString;
            }
            catch (ArgumentOutOfRangeException argumentOutOfRangeException)
            {
                throw new AnswerParserException("ByteArrayToBinaryString() throwed an ArgumentOutOfRangeException",
                                                argumentOutOfRangeException);
            }
            catch (ArgumentException argumentException)
            {
                throw new AnswerParserException("ByteArrayToBinaryString() throwed an ArgumentException",
                                                argumentException);
            }
        }

        public byte[] BinaryStringToByteArray(string binaryString)
        {
            try
            {
                // Bits beyond the last full group of eight are dropped. A 10-character string
                // gives one byte from its first 8 characters.
                var numberChars = (binaryString.Length)/8;
                var byteArray = new byte[numberChars];

                for (int i = 0; i < numberChars; i++)
                {
                    // Characters other than '0' and '1' raise FormatException, rethrown below.
                    byteArray[i] = Convert.ToByte(binaryString.Substring((8*i), 8), 2);
                }

                return byteArray;
            }
            catch (ArgumentOutOfRangeException argumentOutOfRangeException)
            {
                throw new AnswerParserException("BinaryStringToByteArray() throwed an ArgumentOutOfRangeException",
                                                argumentOutOfRangeException);
            }
            catch (ArgumentException argumentException)
            {
                throw new AnswerParserException("BinaryStringToByteArray() throwed an ArgumentException",
                                                argumentException);
            }
            catch (FormatException formatException)
            {
                throw new AnswerParserException("BinaryStringToByteArray() throwed a FormatException", formatException);
            }
            catch (OverflowException overflowException)
            {
                throw new AnswerParserException("BinaryStringToByteArray() throwed an OverflowException",
                                                overflowException);
            }
        }

        public string ByteArrayToString(byte[] array)
        {
            try
            {
                // Decodes the whole array as UTF-8 text. Partial ranges are not supported here.
                return Encoding.UTF8.GetString(array, 0, array.Length);
            }
            catch (OverflowException overflowException)
            {
                throw new AnswerParserException("ByteArrayToString() throwed an OverflowException", overflowException);
            }
        }

        public int ByteArrayToInt(byte[] array)
        {
            try
            {
                string binaryString = ByteArrayToBinaryString(array);
                // The whole array is read as one big-endian number. {0x01, 0x02} gives
                // "0000000100000010", which is 258. A four-byte array with its top bit set comes
                // out negative, e.g. four 0xFF bytes give -1.
                return Convert.ToInt32(binaryString.Substring(0, binaryString.Length), 2);
            }
            catch (ArgumentOutOfRangeException argumentOutOfRangeException)
            {
                throw new AnswerParserException("ByteArrayToInt() throwed an ArgumentOutOfRangeException",
                                                argumentOutOfRangeException);
            }
            catch (ArgumentException argumentException)
            {
                throw new AnswerParserException("ByteArrayToInt() throwed an ArgumentException", argumentException);
            }
            catch (FormatException formatException)
            {
                throw new AnswerParserException("ByteArrayToInt() throwed a FormatException", formatException);
            }
            catch (OverflowException overflowException)
            {
                throw new AnswerParserException("ByteArrayToInt() throwed an OverflowException", overflowException);
            }
            catch (AnswerParserException answerParserException)
            {
                // A failure inside ByteArrayToBinaryString is wrapped a second time, so the
                // framework exception sits two levels down in InnerException.
                throw new AnswerParserException("ByteArrayToInt() throwed an AnswerParserException",
                                                answerParserException);
            }
        }

        public bool ByteArrayToBool(byte[] array)
        {
            try
            {
                string binaryString = ByteArrayToBinaryString(array);
                // The binary string is parsed as a decimal number and then tested for non-zero.
                // For one byte, "00000000" gives false, and any set bit gives true, e.g.
                // "00000010" is ten. Longer arrays can exceed int and raise OverflowException.
                return Convert.ToBoolean(int.Parse(binaryString.Substring(0, binaryString.Length)));
            }
            catch (ArgumentOutOfRangeException argumentOutOfRangeException)
            {
                throw new AnswerParserException("ByteArrayToBool() throwed an ArgumentOutOfRangeException",
                                                argumentOutOfRangeException);
            }
            catch (ArgumentNullException argumentNullException)
            {
                throw new AnswerParserException("ByteArrayToBool() throwed an ArgumentNullException",
                                                argumentNullException);
            }
            catch (FormatException formatException)
            {
                throw new AnswerParserException("ByteArrayToBool() throwed a FormatException", formatException);
            }
            catch (OverflowException overflowException)
            {
                throw new AnswerParserException("ByteArrayToBool() throwed an OverflowException", overflowException);
            }
            catch (AnswerParserException answerParserException)
            {
                throw new AnswerParserException("ByteArrayToBool() throwed an AnswerParserException",
                                                answerParserException);
            }
        }

        public byte[] BoolToByteArray(bool boolValue)
        {
            // true gives {1} and false gives {0}.
            return new List<byte>() { Convert.ToByte(boolValue) }.ToArray();
        }

        public BaseBlock GetByteBlock(BaseBlock block, byte[] answerData)
        {
            try
            {
                var resultByteArray = new byte[block.Length];
                // StartIndex and Length count bytes here. A slice running past the end of
                // answerData raises ArgumentException, rethrown below.
                Array.Copy(answerData, block.StartIndex, resultByteArray, 0, block.Length);
                block.ByteArray = resultByteArray;
                return block;
            }
            catch (ArgumentNullException argumentNullException)
            {
                throw new AnswerParserException("GetByteBlock() throwed an ArgumentNullException",
                                                argumentNullException);
            }
            catch (RankException rankException)
            {
                throw new AnswerParserException("GetByteBlock() throwed a RankException", rankException);
            }
            catch (ArrayTypeMismatchException arrayTypeMismatchException)
            {
                throw new AnswerParserException("GetByteBlock() throwed an ArrayTypeMismatchException",
                                                arrayTypeMismatchException);
            }
            catch (InvalidCastException invalidCastException)
            {
                throw new AnswerParserException("GetByteBlock() throwed an InvalidCastException",
                                                invalidCastException);
            }
            catch (ArgumentOutOfRangeException argumentOutOfRangeException)
            {
                throw new AnswerParserException("GetByteBlock() throwed an ArgumentOutOfRangeException",
                                                argumentOutOfRangeException);
            }
            catch (ArgumentException argumentException)
            {
                throw new AnswerParserException("GetByteBlock() throwed an ArgumentException", argumentException);
            }
        }

        public BlockInt GetBlockInt(BlockInt block, string answerData)
        {
            try
            {
                // answerData must already be a string of '0'/'1' characters. For example, "0110"
                // with StartIndex 1 and Length 2 reads "11", giving 3.
                block.Value = Convert.ToInt32(answerData.Substring(block.StartIndex, block.Length), 2);
                return block;
            }
            catch (ArgumentOutOfRangeException argumentOutOfRangeException)
            {
                throw new AnswerParserException("GetBlockInt() throwed an ArgumentOutOfRangeException",
                                                argumentOutOfRangeException);
            }
            catch (ArgumentException argumentException)
            {
                throw new AnswerParserException("GetBlockInt() throwed an ArgumentException", argumentException);
            }
            catch (FormatException formatException)
            {
                throw new AnswerParserException("GetBlockInt() throwed a FormatException", formatException);
            }
            catch (OverflowException overflowException)
            {
                throw new AnswerParserException("GetBlockInt() throwed an OverflowException", overflowException);
            }
        }

        public BlockInt GetBlockInt(BlockInt block, byte[] answerData)
        {
            try
            {
                // The array is expanded to bits first, so StartIndex and Length count bits. For
                // example, {0xA0} is "10100000", and StartIndex 0 with Length 3 reads "101",
                // giving 5.
                string binaryString = ByteArrayToBinaryString(answerData);
                block.Value = Convert.ToInt32(binaryString.Substring(block.StartIndex, block.Length), 2);

                return block;
            }
            catch (ArgumentOutOfRangeException argumentOutOfRangeException)
            {
                throw new AnswerParserException("GetBlockInt() throwed an ArgumentOutOfRangeException",
                                                argumentOutOfRangeException);
            }
            catch (ArgumentException argumentException)
            {
                throw new AnswerParserException("GetBlockInt() throwed an ArgumentException", argumentException);
            }
            catch (FormatException formatException)
            {
                throw new AnswerParserException("GetBlockInt() throwed a FormatException", formatException);
            }
            catch (OverflowException overflowException)
            {
                throw new AnswerParserException("GetBlockInt() throwed an OverflowException", overflowException);
            }
            catch (AnswerParserException answerParserException)
            {
                throw new AnswerParserException("GetBlockInt() throwed an AnswerParserException",
                                                answerParserException);
            }
        }

        public BlockBool GetBlockBool(BlockBool block, string answerData)
        {
            try
            {
                // The slice is parsed as a decimal number, so any '1' in it gives true and all
                // zeros give false. For example, "10" is ten, giving true. A slice of nine
                // characters or fewer always fits in int.
                block.Value = Convert.ToBoolean(int.Parse(answerData.Substring(block.StartIndex, block.Length)));
                return block;
            }
            catch (ArgumentOutOfRangeException argumentOutOfRangeException)
            {
                throw new AnswerParserException("GetBlockBool() throwed an ArgumentOutOfRangeException",
                                                argumentOutOfRangeException);
            }
            catch (ArgumentNullException argumentNullException)
            {
                throw new AnswerParserException("GetBlockBool() throwed an ArgumentNullException",
                                                argumentNullException);
            }
            catch (FormatException formatException)
            {
                throw new AnswerParserException("GetBlockBool() throwed a FormatException", formatException);
            }
            catch (OverflowException overflowException)
            {
                throw new AnswerParserException("GetBlockBool() throwed an OverflowException", overflowException);
            }
        }

        public BlockBool GetBlockBool(BlockBool block, byte[] answerData)
        {
            try
            {
                string binaryString = ByteArrayToBinaryString(answerData);
                // Same zero/non-zero rule as the string overload, applied to bit positions of the
                // expanded array.
                block.Value = Convert.ToBoolean(int.Parse(binaryString.Substring(block.StartIndex, block.Length)));

                return block;
            }
            catch (ArgumentOutOfRangeException argumentOutOfRangeException)
            {
                throw new AnswerParserException("GetBlockBool() throwed an ArgumentOutOfRangeException",
                                                argumentOutOfRangeException);
            }
            catch (ArgumentNullException argumentNullException)
            {
                throw new AnswerParserException("GetBlockBool() throwed an ArgumentNullException",
                                                argumentNullException);
            }
            catch (FormatException formatException)
            {
                throw new AnswerParserException("GetBlockBool() throwed a FormatException", formatException);
            }
            catch (OverflowException overflowException)
            {
                throw new AnswerParserException("GetBlockBool() throwed an OverflowException", overflowException);
            }
            catch (AnswerParserException answerParserException)
            {
                throw new AnswerParserException("GetBlockBool() throwed an AnswerParserException",
                                                answerParserException);
            }
        }

        /// <summary>
        /// Default reads the low nibble. For example, 0xA7 gives 7, or 10 with upperBits set.
        /// </summary>
        public int Convert4BitsToInteger(byte inputByte, bool upperBits = false)
        {
            if (!upperBits)
                return inputByte & 0x0F;
            return (inputByte & 0xF0) >> 4;
        }

        public double Convert4BitsToDouble(byte inputByte, int decimalLength, bool upperBits = false)
        {
            int tmpInputByte = upperBits ? (inputByte & 0xF0) >> 4 : inputByte & 0x0F;
            // Treats the nibble as unsigned fixed point with decimalLength fraction bits. For
            // example, nibble 11 with decimalLength 2 gives 11 × 0.25 = 2.75.
            return tmpInputByte*Math.Pow(2, -decimalLength);
        }

        public double ConvertByteToDouble(byte inputByte, int decimalLength)
        {
            int tmpInputByte = Convert.ToInt32(inputByte);
            // Same fixed-point scaling over all eight bits. For example, 200 with decimalLength 3
            // gives 200 / 8 = 25.0.
            return tmpInputByte*Math.Pow(2, -decimalLength);
        }

        public int ConvertTwosComplementToUnsignedInteger(int decimalValue)
        {
            // decimalValue must lie in 0 to 255, or Convert.ToByte throws OverflowException. That
            // exception is not wrapped here. The byte is passed to ComplementsCalculator with a
            // width of 8.
            return ComplementsCalculator.GetTwosComplementValue(Convert.ToByte(decimalValue), 8);
        }
    }
}
