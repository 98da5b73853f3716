using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Foundation.Core.Security
{
    public static class CryptographyHelper
    {
        private static readonly byte[] PrivateKey = Encoding.UTF8.GetBytes("CHAVE_PRIVADA_PLACEHOLDER_32BYTE");

        private static readonly byte[] Vector = Encoding.UTF8.GetBytes("VETOR_INICIAL_PLACEHOLDER_32BYTE");

        private static readonly ICryptoTransform EncryptorTransform;
        private static readonly ICryptoTransform DecryptorTransform;
        private static readonly UTF8Encoding UtfEncoder;

        static CryptographyHelper()
        {
            var provider = new RijndaelManaged { BlockSize = 256, KeySize = 256 };

            EncryptorTransform = provider.CreateEncryptor(PrivateKey, Vector);
            DecryptorTransform = provider.CreateDecryptor(PrivateKey, Vector);
            UtfEncoder = new UTF8Encoding();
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
            if (string.IsNullOrEmpty(textValue))
            {
                throw new System.ArgumentNullException("textValue");
            }

            var buffer = UtfEncoder.GetBytes(textValue);

            var memoryStream = new MemoryStream();
            var cryptoStream = new CryptoStream(memoryStream, EncryptorTransform, CryptoStreamMode.Write);

            cryptoStream.Write(buffer, 0, buffer.Length);
            cryptoStream.FlushFinalBlock();

            memoryStream.Position = 0;

            var encrypted = new byte[memoryStream.Length];

            memoryStream.Read(encrypted, 0, encrypted.Length);

            cryptoStream.Close();
            memoryStream.Close();

            return encrypted;
        }

        /// <summary>
        /// Decryption when working with byte arrays.
        /// </summary>
        /// <param name="encryptedValue">String to be decrypted</param>
        private static string InternalDecrypt(byte[] encryptedValue)
        {
            if ((encryptedValue == null) || (encryptedValue.Length == 0))
            {
                throw new System.ArgumentNullException("encryptedValue");
            }

            var memoryStream = new MemoryStream();
            var cryptoStream = new CryptoStream(memoryStream, DecryptorTransform, CryptoStreamMode.Write);

            cryptoStream.Write(encryptedValue, 0, encryptedValue.Length);
            cryptoStream.FlushFinalBlock();

            memoryStream.Position = 0;
            var decryptedBytes = new System.Byte[memoryStream.Length];

            memoryStream.Read(decryptedBytes, 0, decryptedBytes.Length);
            memoryStream.Close();

            return UtfEncoder.GetString(decryptedBytes);
        }

        /// <summary>
        /// Converts a string to an array of bytes
        /// </summary>
        /// <param name="str">String to be converted</param>
        private static byte[] StrToByteArray(string str)
        {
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
