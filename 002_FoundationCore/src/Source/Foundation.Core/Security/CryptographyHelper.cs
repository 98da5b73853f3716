using System.Text;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;

namespace Foundation.Core.Security
{
    /// <summary>
    /// Symmetric encryption with a key and IV fixed in code. Encrypt returns Base64; Decrypt
    /// accepts only Base64 made with this same key and IV.
    /// </summary>
    public static class CryptographyHelper
    {
        /// <summary>
        /// Rijndael accepts 16-, 24- or 32-byte keys. The UTF-8 length of this text must stay one
        /// of those.
        /// </summary>
        private static readonly byte[] PrivateKey = Encoding.UTF8.GetBytes("CHAVE_PRIVADA_PLACEHOLDER_32BYTE");

        /// <summary>
        /// The IV length must equal the 32-byte block. Changing the key or the IV makes all earlier
        /// ciphertext unreadable.
        /// </summary>
        private static readonly byte[] Vector = Encoding.UTF8.GetBytes("VETOR_INICIAL_PLACEHOLDER_32BYTE");

        private static readonly UTF8Encoding UtfEncoder = new UTF8Encoding();

        // Rijndael with a 256-bit block (CBC, PKCS7), which .NET's RijndaelManaged no longer runs: BouncyCastle does.
        private static byte[] Transform(bool encrypt, byte[] input)
        {
            // PKCS7 always pads to a whole block. For example, 10 input bytes encrypt to 32, and
            // 32 bytes encrypt to 64.
            var cipher = new PaddedBufferedBlockCipher(new CbcBlockCipher(new RijndaelEngine(256)), new Pkcs7Padding());
            // A new cipher is built per call, so calls share no cipher state.
            cipher.Init(encrypt, new ParametersWithIV(new KeyParameter(PrivateKey), Vector));
            // Corrupted input or a different key usually fails the padding check here and throws.
            return cipher.DoFinal(input);
        }

        /// <summary>
        /// Encrypt a string using symmetric encryption
        /// </summary>
        /// <param name="textValue">Text to be encrypted</param>
        public static string Encrypt(string textValue)
        {
            return ByteArrToString(InternalEncrypt(textValue));
        }

        /// <summary>
        /// Decryption when working with strings
        /// </summary>
        /// <param name="encryptedString">String to be decrypted</param>
        public static string Decrypt(string encryptedString)
        {
            return InternalDecrypt(StrToByteArray(encryptedString));
        }

        /// <summary>
        /// Encryption when working with byte arrays.
        /// </summary>
        /// <param name="textValue">Text to be encrypted</param>
        private static byte[] InternalEncrypt(string textValue)
        {
            // Null or empty input throws, so "" cannot be encrypted.
            if (string.IsNullOrEmpty(textValue))
            {
                throw new System.ArgumentNullException("textValue");
            }

            var buffer = UtfEncoder.GetBytes(textValue);

            return Transform(true, buffer);
        }

        /// <summary>
        /// Decryption when working with byte arrays.
        /// </summary>
        /// <param name="encryptedValue">String to be decrypted</param>
        private static string InternalDecrypt(byte[] encryptedValue)
        {
            // Null or empty input throws before any decryption is attempted.
            if ((encryptedValue == null) || (encryptedValue.Length == 0))
            {
                throw new System.ArgumentNullException("encryptedValue");
            }

            var decryptedBytes = Transform(false, encryptedValue);

            return UtfEncoder.GetString(decryptedBytes);
        }

        /// <summary>
        /// Converts a string to an array of bytes
        /// </summary>
        /// <param name="str">String to be converted</param>
        private static byte[] StrToByteArray(string str)
        {
            // Input that is not Base64 throws FormatException before any decryption.
            return System.Convert.FromBase64String(str);
        }

        /// <summary>
        /// Converts a byte array to a string
        /// </summary>
        /// <param name="byteArr">Byte array to be converted</param>
        private static string ByteArrToString(byte[] byteArr)
        {
            return System.Convert.ToBase64String(byteArr);
        }
    }
}
